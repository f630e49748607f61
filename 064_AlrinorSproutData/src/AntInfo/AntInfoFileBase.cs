/*
 * Holds where an antenna information file lives, as name, directory and full path, plus a disposed
 * flag that subclasses check with ThrowIfDisposed. Three constructors fill the location: from an
 * existing FileInfo, from a name and an existing directory, or by copying another instance that is
 * not yet disposed. Each constructor creates the shared static ResourceManager if it is still
 * null. Dispose only sets the flag and suppresses finalization; this class opens no file itself.
 */
using System;
using System.Globalization;
using System.IO;
using System.Resources;

namespace Alrinor.Sprout.Data.AntInfo
{
    internal class AntInfoFileBase : IDisposable
    {
        #region Fields

        /// <summary>
        /// Shared by every instance and subclass. It is created lazily by the constructors and can
        /// be replaced through the protected setter.
        /// </summary>
        private static ResourceManager resourceManager;
        private string fileName;
        private string path;
        private string fullPath;
        protected bool disposed;

        #endregion Fields

        #region Properties

        protected static ResourceManager ResourceManager
        {
            get { return AntInfoFileBase.resourceManager; }
            set { AntInfoFileBase.resourceManager = value; }
        }

        protected string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        protected string Path
        {
            get { return path; }
            set { path = value; }
        }

        protected string FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Copies the location of another instance so that a helper object works on the same file.
        /// A disposed source throws ObjectDisposedException before anything is copied.
        /// </summary>
        protected AntInfoFileBase(AntInfoFileBase antInfoFileBase)
        {
            if (antInfoFileBase == null)
            {
                throw new ArgumentNullException("antInfoFileBase");
            }

            if (AntInfoFileBase.resourceManager == null)
            {
                AntInfoFileBase.resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", typeof(AntInfoFileBase).Assembly);
            }

            antInfoFileBase.ThrowIfDisposed();

            this.fileName = antInfoFileBase.fileName;
            this.path = antInfoFileBase.path;
            this.fullPath = antInfoFileBase.fullPath;
        }

        /// <summary>
        /// Checks that the directory exists but not the file, so this form can name a file that is
        /// yet to be written. The full path is the directory's full name joined with fileName by
        /// Path.Combine.
        /// </summary>
        protected AntInfoFileBase(string fileName, DirectoryInfo directoryInfo)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (directoryInfo == null)
            {
                throw new ArgumentNullException("directoryInfo");
            }

            if (!directoryInfo.Exists)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Directory {0} does not exist", directoryInfo.FullName), "directoryInfo");
            }

            if (AntInfoFileBase.resourceManager == null)
            {
                AntInfoFileBase.resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", typeof(AntInfoFileBase).Assembly);
            }

            this.fileName = fileName;
            this.path = directoryInfo.FullName;
            this.fullPath = System.IO.Path.Combine(directoryInfo.FullName, fileName);
        }

        /// <summary>
        /// The file must exist. Name, directory and full path are all taken from the FileInfo, so
        /// the stored full path is absolute even when the input was relative.
        /// </summary>
        protected AntInfoFileBase(FileInfo fileInfo)
        {
            if (fileInfo == null)
            {
                throw new ArgumentNullException("fileInfo");
            }

            if (!fileInfo.Exists)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "File {0} does not exist", fileInfo.FullName), "fileInfo");
            }

            if (AntInfoFileBase.resourceManager == null)
            {
                AntInfoFileBase.resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", typeof(AntInfoFileBase).Assembly);
            }

            this.fileName = fileInfo.Name;
            this.path = fileInfo.DirectoryName;
            this.fullPath = fileInfo.FullName;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The copy constructor calls this on its source, so a disposed instance cannot be copied.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        #region IDisposable
        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">Indicating if objects should be explicit disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                disposed = true;
            }
            else
            {
                // Resource clean up on Finalizer
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        public void Dispose()
        {
            // Goes through the virtual Dispose(bool), so a subclass override runs as well.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable

        #endregion Methods
    }
}
