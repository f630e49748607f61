/*
 * Holds the name, directory and full path of a list-antenna file and runs exports of antenna data
 * to it. ListAntFileBase checks the location in one of three constructors, shares a lazily created
 * ResourceManager and tracks a disposed flag. ListAntFile adds static factories and two Export
 * methods. Each export builds a fresh ListAntExport, which takes the path fields from this object
 * through the copy constructor, and disposes it in a finally block, so the helper never outlives a
 * single call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Data.ListAnt
{
    internal class ListAntFileBase : IDisposable
    {
        /// <summary>
        /// Static and created by whichever constructor first finds it null, so all ListAntFileBase
        /// instances share one manager.
        /// </summary>
        private static ResourceManager resourceManager;

        private string fileName;

        private string path;

        private string fullPath;

        /// <summary>
        /// Set when disposal runs with true. ThrowIfDisposed checks it, and the copy constructor
        /// calls that check on its source.
        /// </summary>
        protected bool disposed;

        private void MarkDisposed()
        {
            this.disposed = true;
        }

        private void DisposeAndSuppressFinalize()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected static ResourceManager ResourceManager
        {
            get
            {
                return ListAntFileBase.resourceManager;
            }
            set
            {
                ListAntFileBase.resourceManager = value;
            }
        }

        protected string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        protected string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
            }
        }

        protected string FullPath
        {
            get
            {
                return this.fullPath;
            }
            set
            {
                this.fullPath = value;
            }
        }

        /// <summary>
        /// Copy constructor for helpers such as ListAntExport. It rejects a null or already
        /// disposed source and copies only the three path strings, so the copy starts out
        /// undisposed.
        /// </summary>
        protected ListAntFileBase(ListAntFileBase listAntFileBase)
        {
            if (listAntFileBase == null)
            {
                throw new ArgumentNullException("listAntFileBase");
            }
            if (ListAntFileBase.resourceManager == null)
            {
                ListAntFileBase.resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", typeof(ListAntFileBase).Assembly);
            }
            listAntFileBase.ThrowIfDisposed();
            this.fileName = listAntFileBase.fileName;
            this.path = listAntFileBase.path;
            this.fullPath = listAntFileBase.fullPath;
        }

        /// <summary>
        /// Used for a file that is to be created: the directory must exist, but the file itself is
        /// not checked.
        /// </summary>
        protected ListAntFileBase(string fileName, DirectoryInfo directoryInfo)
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
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Directory {0} does not exist", new object[]
                {
                    directoryInfo.FullName
                }), "directoryInfo");
            }
            if (ListAntFileBase.resourceManager == null)
            {
                ListAntFileBase.resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", typeof(ListAntFileBase).Assembly);
            }
            this.fileName = fileName;
            this.path = directoryInfo.FullName;
            // Path.Combine discards the directory part when fileName is itself an absolute path.
            this.fullPath = System.IO.Path.Combine(directoryInfo.FullName, fileName);
        }

        /// <summary>
        /// Used for an existing file. A missing file raises ArgumentException, and the name,
        /// directory and full path come straight from the FileInfo.
        /// </summary>
        protected ListAntFileBase(FileInfo fileInfo)
        {
            if (fileInfo == null)
            {
                throw new ArgumentNullException("fileInfo");
            }
            if (!fileInfo.Exists)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "File {0} does not exist", new object[]
                {
                    fileInfo.FullName
                }), "fileInfo");
            }
            if (ListAntFileBase.resourceManager == null)
            {
                ListAntFileBase.resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", typeof(ListAntFileBase).Assembly);
            }
            this.fileName = fileInfo.Name;
            this.path = fileInfo.DirectoryName;
            this.fullPath = fileInfo.FullName;
        }

        /// <summary>
        /// Throws ObjectDisposedException with the runtime type's name, so the message names the
        /// subclass rather than this base.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        /// <summary>
        /// With true, this only sets the disposed flag, since the base holds nothing else.
        /// Overriding classes release their own state and then call down here.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.MarkDisposed();
            }
            else
            {
                this.DisposeAndSuppressFinalize();
            }
        }

        /// <summary>
        /// Goes through the virtual overload so that subclass overrides run, then suppresses
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal sealed partial class ListAntFile : ListAntFileBase, IListAntFile
    {
        /// <summary>
        /// Rejects an empty name or a directory path, and File.GetAttributes throws if the path
        /// does not exist. The work then passes to the FileInfo overload.
        /// </summary>
        public static Dictionary<string, string> GetPreview(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            if ((File.GetAttributes(fileName) & FileAttributes.Directory) != 0)
            {
                throw new ArgumentException("Filename required", "fileName");
            }
            return GetPreview(new FileInfo(fileName));
        }

        /// <summary>
        /// Returns null instead of throwing when the output directory does not exist, so callers
        /// must test the result before exporting.
        /// </summary>
        public static IListAntFile New(string fileName, DirectoryInfo outputDirectory)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            if (outputDirectory == null)
            {
                throw new ArgumentNullException("inputDirectory");
            }
            ListAntFile result;
            if (outputDirectory.Exists)
            {
                result = new ListAntFile(fileName, outputDirectory);
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Accepts a directory or a path inside one. For a file path such as data/old.lst, the
        /// parent directory data is used. The fileName check happens in the DirectoryInfo overload.
        /// </summary>
        public static IListAntFile New(string fileName, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }
            DirectoryInfo directoryInfo;
            if ((File.GetAttributes(path) & FileAttributes.Directory) != 0)
            {
                directoryInfo = new DirectoryInfo(path);
            }
            else
            {
                directoryInfo = new DirectoryInfo(System.IO.Path.GetDirectoryName(path));
            }
            return New(fileName, directoryInfo);
        }

        /// <summary>
        /// The helper is disposed in finally even when its Export throws. A null context makes the
        /// helper's constructor throw before the assignment, so nothing is left here to dispose.
        /// </summary>
        public ExportResult Export(DataContext context)
        {
            ListAntExport listAntExport = null;
            ExportResult result;
            try
            {
                listAntExport = new ListAntExport(context, this);
                result = listAntExport.Export();
            }
            finally
            {
                if (listAntExport != null)
                {
                    listAntExport.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same helper lifetime as Export and passes the caller's antennas through to the
        /// helper.
        /// </summary>
        public ExportResult ExportGNSSAntenna(DataContext context, IEnumerable<IGNSSAntenna> gnssAntennas)
        {
            ListAntExport listAntExport = null;
            ExportResult result;
            try
            {
                listAntExport = new ListAntExport(context, this);
                result = listAntExport.ExportGNSSAntenna(gnssAntennas);
            }
            finally
            {
                if (listAntExport != null)
                {
                    listAntExport.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Private, so code outside the class gets instances through New.
        /// </summary>
        private ListAntFile(string fileName, DirectoryInfo directoryInfo) : base(fileName, directoryInfo)
        {
        }

        private ListAntFile(FileInfo fileInfo) : base(fileInfo)
        {
        }
    }
}
