/*
 * Holds the name, directory and full path of an iono data file and hands that location to an
 * import helper, which reads it into a data context. GlobalRegionalIonoFileBase checks the
 * location in one of three constructors and keeps a disposed flag. GlobalRegionalIonoFile adds
 * static factories, Open for an existing file and New for a name inside an existing directory,
 * plus two Import methods. Each Import call builds a fresh GlobalRegionalIonoImport, which takes
 * the path fields through the copy constructor. The call runs one import and disposes the helper
 * in a finally block, so no import state outlives the call.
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
using NLog;

namespace Alrinor.Sprout.Data.GlobalRegionalIono
{
    internal class GlobalRegionalIonoFileBase : IDisposable
    {
        /// <summary>
        /// Static and created by whichever constructor first finds it null, so every instance of
        /// this base and of its subclasses shares one manager.
        /// </summary>
        private static ResourceManager resourceManager;

        private string fileName;

        private string path;

        private string fullPath;

        /// <summary>
        /// Checked by ThrowIfDisposed. The copy constructor calls that check on its source, so no
        /// helper can be built from a disposed file.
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
                return GlobalRegionalIonoFileBase.resourceManager;
            }
            set
            {
                GlobalRegionalIonoFileBase.resourceManager = value;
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
        /// Copy constructor used by helper classes. It rejects a null or disposed source and copies
        /// only the three path fields, not the disposed flag, so the new object starts out
        /// undisposed.
        /// </summary>
        protected GlobalRegionalIonoFileBase(GlobalRegionalIonoFileBase sp3FileBase)
        {
            if (sp3FileBase == null)
            {
                throw new ArgumentNullException("AntexFileBase");
            }
            if (GlobalRegionalIonoFileBase.resourceManager == null)
            {
                GlobalRegionalIonoFileBase.resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", typeof(GlobalRegionalIonoFileBase).Assembly);
            }
            sp3FileBase.ThrowIfDisposed();
            this.fileName = sp3FileBase.fileName;
            this.path = sp3FileBase.path;
            this.fullPath = sp3FileBase.fullPath;
        }

        /// <summary>
        /// Used for a file that may not exist yet: the directory must exist, but the file itself is
        /// not checked.
        /// </summary>
        protected GlobalRegionalIonoFileBase(string fileName, DirectoryInfo directoryInfo)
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
            if (GlobalRegionalIonoFileBase.resourceManager == null)
            {
                GlobalRegionalIonoFileBase.resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", typeof(GlobalRegionalIonoFileBase).Assembly);
            }
            this.fileName = fileName;
            this.path = directoryInfo.FullName;
            // Path.Combine drops the directory part when fileName is itself an absolute path, so
            // FullPath then equals fileName.
            this.fullPath = System.IO.Path.Combine(directoryInfo.FullName, fileName);
        }

        /// <summary>
        /// Used for an existing file. A missing file raises ArgumentException, so Open can never
        /// yield an instance for an absent file.
        /// </summary>
        protected GlobalRegionalIonoFileBase(FileInfo fileInfo)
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
            if (GlobalRegionalIonoFileBase.resourceManager == null)
            {
                GlobalRegionalIonoFileBase.resourceManager = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", typeof(GlobalRegionalIonoFileBase).Assembly);
            }
            this.fileName = fileInfo.Name;
            this.path = fileInfo.DirectoryName;
            this.fullPath = fileInfo.FullName;
        }

        /// <summary>
        /// Called by subclasses before they do work, and by the copy constructor on its source
        /// object.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        /// <summary>
        /// With true, this only sets the disposed flag, because the base holds nothing but strings.
        /// Overrides release their own resources and then call down here.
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

    internal sealed partial class GlobalRegionalIonoFile : GlobalRegionalIonoFileBase, IGlobalRegionalIonoFile
    {
        /// <summary>
        /// Whether the file exists is checked by the base FileInfo constructor, not here.
        /// </summary>
        public static IGlobalRegionalIonoFile Open(FileInfo fileInfo)
        {
            if (fileInfo == null)
            {
                throw new ArgumentNullException("fileInfo");
            }
            return new GlobalRegionalIonoFile(fileInfo);
        }

        public static IGlobalRegionalIonoFile Open(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            // File.GetAttributes throws when the path does not exist, so a missing file fails
            // here, before a FileInfo is built. A directory path is rejected explicitly.
            if ((File.GetAttributes(fileName) & FileAttributes.Directory) != 0)
            {
                throw new ArgumentException("Filename required", "fileName");
            }
            var fileInfo = new FileInfo(fileName);
            if (fileInfo == null)
            {
                throw new ArgumentNullException("fileInfo");
            }
            return new GlobalRegionalIonoFile(fileInfo);
        }

        /// <summary>
        /// Applies the same name and directory checks as Open, then hands off to the FileInfo
        /// overload of GetPreview.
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
        /// Unlike Open, this returns null rather than throwing when the output directory does not
        /// exist, so callers must check the result.
        /// </summary>
        public static IGlobalRegionalIonoFile New(string fileName, DirectoryInfo outputDirectory)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            if (outputDirectory == null)
            {
                throw new ArgumentNullException("inputDirectory");
            }
            GlobalRegionalIonoFile result;
            if (outputDirectory.Exists)
            {
                result = new GlobalRegionalIonoFile(fileName, outputDirectory);
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// The path may name a directory or a file inside one. For a file path such as
        /// data/old.txt, the parent directory data is used. GetAttributes throws if the path does
        /// not exist.
        /// </summary>
        public static IGlobalRegionalIonoFile New(string fileName, string path)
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
        /// Runs one import through a new helper. The finally block disposes the helper even when
        /// Import throws, and a result is returned only on success.
        /// </summary>
        public ImportResult Import(DataContext context)
        {
            GlobalRegionalIonoImport globalRegionalIonoImport = null;
            ImportResult result;
            try
            {
                globalRegionalIonoImport = new GlobalRegionalIonoImport(context, this);
                result = globalRegionalIonoImport.Import();
            }
            finally
            {
                if (globalRegionalIonoImport != null)
                {
                    globalRegionalIonoImport.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same helper lifetime as Import, but the helper appends models to the caller's
        /// list instead of writing a group to the catalog.
        /// </summary>
        public ImportResult ImportGNSSGlobalRegionalIonoModel(DataContext context, IList<IGNSSGlobalRegionalIonoModel> gnssGlobalRegionalIonoModels)
        {
            GlobalRegionalIonoImport globalRegionalIonoImport = null;
            ImportResult result;
            try
            {
                globalRegionalIonoImport = new GlobalRegionalIonoImport(context, this);
                result = globalRegionalIonoImport.ImportGNSSGlobalRegionalIonoModel(gnssGlobalRegionalIonoModels);
            }
            finally
            {
                if (globalRegionalIonoImport != null)
                {
                    globalRegionalIonoImport.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Private, so code outside the class gets instances only through Open or New.
        /// </summary>
        private GlobalRegionalIonoFile(string fileName, DirectoryInfo directoryInfo) : base(fileName, directoryInfo)
        {
        }

        private GlobalRegionalIonoFile(FileInfo fileInfo) : base(fileInfo)
        {
        }
    }
}
