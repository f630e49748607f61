/*
 * Creates RINEX file objects in two ways: for an existing file to be read, or for a new file name
 * inside an existing directory. Inputs are checked before they are passed to the base-class
 * constructors. IsValid accepts a file only when its detected RINEX version is one of the listed
 * 2.x or 3.x releases. Import and Export each build a one-time importer or exporter around this
 * file and a data context, and dispose it once the call returns or throws.
 */
namespace Alrinor.Sprout.Data.Rinex
{
    using Alrinor.Sprout.Utility;
    using System;
    using System.Collections.Generic;
    using System.IO;

    internal sealed partial class RinexFile : RinexFileBase, IRinexFile
    {
        /// <summary>
        /// The base constructor throws ArgumentException when the file does not exist.
        /// </summary>
        public static IRinexFile Open(FileInfo fileInfo)
        {
            if (fileInfo == null)
            {
                throw new ArgumentNullException(nameof(fileInfo));
            }
            return new RinexFile(fileInfo);
        }

        public static IRinexFile Open(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            // File.GetAttributes throws if the path does not exist, so a missing file fails here
            // before any object is created; a directory path is rejected explicitly.
            if ((File.GetAttributes(fileName) & FileAttributes.Directory) == FileAttributes.Directory)
            {
                throw new ArgumentException("Filename required", nameof(fileName));
            }
            FileInfo fileInfo = new FileInfo(fileName);
            if (fileInfo == null)
            {
                throw new ArgumentNullException(nameof(fileInfo));
            }
            return new RinexFile(fileInfo);
        }

        /// <summary>
        /// Runs the same path checks as Open, then passes the file to the FileInfo overload.
        /// </summary>
        public static Dictionary<string, string> GetPreview(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            if ((File.GetAttributes(fileName) & FileAttributes.Directory) == FileAttributes.Directory)
            {
                throw new ArgumentException("Filename required", nameof(fileName));
            }
            return GetPreview(new FileInfo(fileName));
        }

        public static IRinexFile New(string fileName, DirectoryInfo outputDirectory)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            if (outputDirectory == null)
            {
                throw new ArgumentNullException(nameof(outputDirectory));
            }

            // A missing directory yields null instead of an exception, so callers must check the
            // result.
            return outputDirectory.Exists ? new RinexFile(fileName, outputDirectory) : null;
        }

        public static IRinexFile New(string fileName, string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException(nameof(path));
            }

            DirectoryInfo outputDirectory;
            // A directory path is used as it is; any other existing path is treated as a file, and
            // its parent directory is used, so the new file goes beside it. The fileName check
            // happens in the DirectoryInfo overload.
            if ((File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory)
            {
                outputDirectory = new DirectoryInfo(path);
            }
            else
            {
                outputDirectory = new DirectoryInfo(System.IO.Path.GetDirectoryName(path));
            }
            return New(fileName, outputDirectory);
        }

        public static bool IsValid(string fullName)
        {
            if (String.IsNullOrEmpty(fullName))
            {
                return false;
            }

            string satelliteSystemDescription = null;
            Dom.Data.RinexVersions rinexVersion = 0;
            bool isCompactFormat = false;
            bool isObservationFile = false;
            // Only the version filled in by GetRinexFileProperties decides validity; the other
            // three results are ignored.
            GetRinexFileProperties(
                fullName,
                ref rinexVersion,
                ref satelliteSystemDescription,
                ref isCompactFormat,
                ref isObservationFile);

            // Versions 2.00 through 3.04 pass; Unknown and any other value return false.
            switch (rinexVersion)
            {
                case Dom.Data.RinexVersions.Version200:
                case Dom.Data.RinexVersions.Version201:
                case Dom.Data.RinexVersions.Version210:
                case Dom.Data.RinexVersions.Version211:
                case Dom.Data.RinexVersions.Version212:
                case Dom.Data.RinexVersions.Version300:
                case Dom.Data.RinexVersions.Version301:
                case Dom.Data.RinexVersions.Version302:
                case Dom.Data.RinexVersions.Version303:
                case Dom.Data.RinexVersions.Version304:
                    return true;
            }
            return false;
        }

        #region Public
        public ImportResult Import(DataContext context)

        {
            // The importer is disposed even when Import throws.
            using (var importer = new RinexImport(context, this))
                return importer.Import();
        }

        public ExportResult Export(DataContext context)
        {
            using (var exporter = new RinexExport(context, this))
                return exporter.Export();
        }
        #endregion

        #region Private
        private RinexFile(string fileName, DirectoryInfo directoryInfo)
            : base(fileName, directoryInfo)
        {
        }

        private RinexFile(FileInfo fileInfo)
            : base(fileInfo)
        {
        }
        #endregion
    }
}
