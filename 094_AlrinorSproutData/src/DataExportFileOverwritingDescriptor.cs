using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data
{
    /// <summary>
    /// Describes how a export file name may collide with other file names.
    /// </summary>
    public class DataExportFileOverwritingDescriptor
    {
        /// <summary>
        /// Receives the file name, the folder and the data context, and reports what an export
        /// there would overwrite.
        /// </summary>
        private readonly Func<string, string, DataContext, DataExportFileOverwritingKind> checkFunction;
        /// <summary>
        /// Receives the file name and the folder. Most factory descriptors pass a delegate that
        /// throws NotSupportedException.
        /// </summary>
        private readonly Action<string, string> clearFunction;

        public DataExportFileOverwritingDescriptor(Func<string, string, DataContext, DataExportFileOverwritingKind> checkFunction, Action<string, string> clearFunction)
        {
            // Both delegates are required here. Only the protected constructor can leave them
            // null, for subclasses that override the virtual members.
            this.checkFunction = checkFunction ?? throw new ArgumentNullException("checkFunction");
            this.clearFunction = clearFunction ?? throw new ArgumentNullException("clearFunction");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataExportFileOverwritingDescriptor"/> class.
        /// </summary>
        protected DataExportFileOverwritingDescriptor()
        {
        }

        #region Factory methods

        /// <summary>
        /// Gets a descriptor which targets a complex export: multiple files which have no predictable file name pattern.
        /// </summary>
        public static DataExportFileOverwritingDescriptor Complex
        {
            get
            {
                // The check always reports Unknown without touching the disk, and clearing is not
                // supported.
                return new DataExportFileOverwritingDescriptor((fileName, folder, context) => DataExportFileOverwritingKind.Unknown, (fileName, folder) => throw new NotSupportedException());
            }
        }

        /// <summary>
        /// Gets a descriptor which targets a single main export file.
        /// </summary>
        public static DataExportFileOverwritingDescriptor SingleFile
        {
            get
            {
                // This descriptor can detect an existing file but throws when asked to clear it.
                return new DataExportFileOverwritingDescriptor(CheckSingleFile, (o, o1) => throw new NotSupportedException());
            }
        }

        /// <summary>
        /// Gets a descriptor which targets a single main export file which must not override an existing one.
        /// </summary>
        public static DataExportFileOverwritingDescriptor SingleFileNoOverride
        {
            get
            {
                // This is the only factory descriptor whose Clear actually deletes a file.
                return new DataExportFileOverwritingDescriptor(CheckSingleFileNoOverride, ClearSingleFile);
            }
        }

        /// <summary>
        /// Creates a complex descriptor which may check for overwriting by checking for a few known file search patterns.
        /// </summary>
        public static DataExportFileOverwritingDescriptor CreateComplexWithKnownFilePattern(params string[] searchPatterns)
        {
            return new DataExportFileOverwritingDescriptor(
                (fileName, folder, context) =>
                {
                    foreach (string searchPattern in searchPatterns)
                    {
                        // Any single match in any pattern is enough to report Unknown. The file
                        // name is ignored, and a missing folder makes EnumerateFiles throw
                        // DirectoryNotFoundException.
                        if (Directory.EnumerateFiles(folder, searchPattern).Any()) return DataExportFileOverwritingKind.Unknown;
                    }

                    // NoFile is also the result when no search patterns were given.
                    return DataExportFileOverwritingKind.NoFile;
                },
                (f, d) => throw new NotSupportedException());
        }

        /// <summary>
        /// Creates a single file descriptor which may check for overwriting by checking whether the main export
        /// file exists for a few fixed set of module-specified file extensions   
        /// </summary>
        public static DataExportFileOverwritingDescriptor CreateSingleFileTryAddFileExtension(string[] fileExtensions)
        {
            // The extension is possibly added to the name before the existence check, so a name
            // given without an extension is still matched against the file that would be written.
            return new DataExportFileOverwritingDescriptor((f, d, c) => File.Exists(Path.Combine(d, FileUtils.TryAddFileExtension(f, fileExtensions))) ? DataExportFileOverwritingKind.MainFile : DataExportFileOverwritingKind.NoFile, (f, d) => throw new NotSupportedException());
        }

        #endregion

        /// <summary>
        /// Checks the sub files of a specified object containing data which may be overwritten by the export operating.
        /// </summary>
        /// <remarks>
        /// A virtual folder, such as a map collection, or a project is counted as an object.
        /// </remarks>
        public virtual DataExportFileOverwritingKind CheckFileOverwriting(string fileName, string folder, DataContext context)
        {
            // Falls back to Unknown when a subclass built with the protected constructor does not
            // override this method.
            return checkFunction != null ? checkFunction(fileName, folder, context) : DataExportFileOverwritingKind.Unknown;
        }

        /// <summary>
        /// Clears all sub files of a specified object containing data which may be overwritten by the export operating. 
        /// </summary>
        /// <remarks>
        /// A virtual folder, such as a map collection, must not be passed. This method is intended to clean
        /// up data objects. i.e., a labelling map.
        /// </remarks>
        public virtual void Clear(string fileName, string folder)
        {
            // With no delegate, as after the protected constructor, this does nothing.
            if (clearFunction != null) clearFunction(fileName, folder);
        }

        private static DataExportFileOverwritingKind CheckSingleFile(string fileName, string folder, DataContext context)
        {
            return File.Exists(Path.Combine(folder, fileName)) ? DataExportFileOverwritingKind.MainFile : DataExportFileOverwritingKind.NoFile;
        }

        private static DataExportFileOverwritingKind CheckSingleFileNoOverride(string fileName, string folder, DataContext context)
        {
            // Reports MainFileCanNotOverride instead of MainFile, so callers can refuse the
            // export, not just warn about it.
            return File.Exists(Path.Combine(folder, fileName)) ? DataExportFileOverwritingKind.MainFileCanNotOverride : DataExportFileOverwritingKind.NoFile;
        }

        private static void ClearSingleFile(string fileName, string folderName)
        {
            // File.Delete does not throw when the file does not exist, but it does throw when the
            // folder path is missing.
            File.Delete(Path.Combine(folderName, fileName));
        }
    }
}
