namespace Alrinor.Sprout.Data.SkiAscii.Base
{
    using System;
    using System.IO;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Data.SkiAscii.Export;
    using Alrinor.Sprout.Data.SkiAscii.Import;
    using Alrinor.Sprout.Dom;

    /// <summary>
    /// Base class for the ski ascii file's import and export.
    /// </summary>
    internal class SkiAsciiFile : ISkiAsciiFile, IDisposable
    {
        /// <summary>
        /// Represents the version of the data exported. This value will be written into the file's head
        /// enabling no just-in-time refactoring mechanism to occure while importing the file.
        /// </summary>
        internal const int ExporterVersion = 1;

        /// <summary>
        /// Represents the version of the data importable. This value represents the format
        /// which can be imported by this binary importer. This value will be compared against the
        /// value encoded in the session file beeing imported.
        /// </summary>
        internal const int ImporterVersion = 1;

        /// <summary>
        /// FileStream which represents the actual <see cref="SkiAsciiFile"/>.
        /// </summary>
        private FileStream fileStream;

        /// <summary>
        /// Represents the data-source.
        /// </summary>
        private DataSource dataSource;

        #region Public properties

        /// <summary>
        /// Gets or sets the data-source.
        /// </summary>
        public DataSource DataSource
        {
            get
            {
                return dataSource;
            }

            // Only derived classes can assign the data source, so the import and export subclasses
            // own setting it.
            protected set
            {
                dataSource = value;
            }
        }

        /// <summary>
        /// Gets and sets the filestream for SKI-File's.
        /// If the given filestream is NULL then nothing is initialised.
        /// </summary>
        internal FileStream SkiAsciiFileStream
        {
            get
            {
                return fileStream;
            }

            // Assigning null or the same stream is ignored without any message. A stream that is
            // already held can therefore never be cleared through this setter.
            set
            {
                if (fileStream == value || null == value)
                {
                    return;
                }

                // The previous stream is replaced without being disposed. Only the stream held
                // last is released by Dispose.
                fileStream = value;
            }
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Method which initialise a new instance of a SkiAscii/SkiBinary file
        /// on the given location. In this case a new file creation will take
        /// place.
        /// </summary>
        /// <param name="fileName">Represents the name of the file. Providing the
        /// extension within this path will result in taking over this extension
        /// as file extension for the creation of the new file.</param>
        /// <param name="path">Represents the path where to create the new file.</param>
        /// <returns>If successful then a new instance of <see cref="SkiAsciiFile"/>
        /// otherwise NULL.</returns>
        public static SkiAsciiFile New(string fileName, string path)
        {
            // Remember. A file will be created within the directory
            // of FileSystemInfo. fileName is to be a name without
            // any path information.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            // Store the new file within the same
            // directory where the given fileInfo is located.
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            // In some cases the given path is a directory
            // then no directory name has to be stripped off
            // of the path.
            if (Directory.Exists(path))
            {
                // A directory path is used as it is, and the new file is combined into that
                // directory.
                return New(fileName, new DirectoryInfo(path));
            }

            // Get the directory information from the provided path.
            if (File.Exists(path))
            {
                // A path to an existing file means the new file is placed next to it, in the same
                // directory.
                return New(fileName, new DirectoryInfo(Path.GetDirectoryName(path)));
            }

            // If no file is existing.
            return null;
        }

        /// <summary>
        /// Method which initialise a new instance of a SkiAscii/SkiBinary file
        /// on the given location. In this case a new file creation will take
        /// place.
        /// </summary>
        /// <param name="fileName">Represents the name of the file without any directory
        /// information.</param>
        /// <param name="fileSystemInfo">Represents the directory where to store the new file.</param>
        /// <returns>If successful then a new instance of <see cref="SkiAsciiFile"/>
        /// otherwise NULL.</returns>
        public static SkiAsciiFile New(string fileName, FileSystemInfo fileSystemInfo)
        {
            // Remember. A file will be created within the directory
            // of FileSystemInfo. fileName is to be a name without
            // any path information.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            // Store the new file within the same
            // directory where the given fileInfo is located.
            if (fileSystemInfo == null)
            {
                throw new ArgumentNullException("fileSystemInfo");
            }

            // In the case the fileSystemInfo is able to provide
            // information about its physical state we can store
            // the file also as FileInfo. Otherwise the given file
            // information will be used.
            if (fileSystemInfo.Exists)
            {
                // Only the path is built here. The returned object is always an export instance,
                // even though the declared return type is the base class.
                return new SkiAsciiFileExport(
                    new FileInfo(
                        Path.Combine(fileSystemInfo.FullName, fileName)));
            }

            // Seems to be a no existing File/Directory, therefore
            // no file can be created.
            return null;
        }

#if !SKIASCII_FILE_IMPORT_OUT
        /// <summary>
        /// Method which checks the provided information for vadility and/or
        /// physical existence. If information seams to be valid then a new
        /// instance is returned.
        /// </summary>
        /// <param name="inputFile">Represents the file with or without any path information.</param>
        /// <returns>If successful then a new instance of <see cref="SkiAsciiFile"/>
        /// otherwise NULL.</returns>
        public static SkiAsciiFile Open(string inputFile)
        {
            // An empty string is not rejected here. It fails the File.Exists check and returns
            // null.
            if (null == inputFile)
            {
                throw new ArgumentNullException("inputFile");
            }

            if (File.Exists(inputFile))
            {
                // Opening always produces an import instance. New always produces an export
                // instance.
                return new SkiAsciiFileImport(new FileInfo(inputFile));
            }

            return null;
        }

        /// <summary>
        /// Method which checks the provided information for vadility and/or
        /// physical existence. If information seams to be valid then a new
        /// instance is returned.
        /// </summary>
        /// <param name="fileInfo">Represents the file with or without any path information.</param>
        /// <returns>If successful then a new instance of <see cref="SkiAsciiFile"/>
        /// otherwise NULL.</returns>
        public static SkiAsciiFile Open(FileInfo fileInfo)
        {
            if (null == fileInfo)
            {
                throw new ArgumentNullException("fileInfo");
            }

            // FileInfo.Exists may be cached from when the FileInfo was created, so a file created
            // afterwards can still report false.
            if (fileInfo.Exists)
            {
                return new SkiAsciiFileImport(fileInfo);
            }

            return null;
        }

#endif
        #endregion Public static methods

        #region Public methods

        /// <summary>
        /// Cleans up all resources used for import/export.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed because Dispose(true) has already released the stream.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Abstract method for exporting the data.
        /// </summary>
        /// <param name="context">Represents the actual data context.</param>
        /// <returns>If successful exported then a set of information about the exported
        /// data will be returned otherwise NULL.</returns>
        public virtual ExportResult Export(DataContext context)
        {
            // The base class exports nothing. Only the subclasses return a result.
            return null;
        }

        /// <summary>
        /// Abstract method for importing the data.
        /// </summary>
        /// <param name="context">Represents the actual data context.</param>
        public virtual void Import(DataContext context)
        {
        }

        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Cleans resources used.
        /// </summary>
        /// <param name="disposing">If true then the dependent resources
        /// will be cleared. Otherwise the managed resources will be cleaned.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The stream is a managed object, so it is released only on an explicit Dispose and
            // never from a finalizer path.
            if (disposing)
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
        }

        #endregion Protected methods
    }
}
