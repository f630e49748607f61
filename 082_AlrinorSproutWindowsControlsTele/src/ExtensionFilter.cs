using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// Represents a helper class that will used for filtering files by extension.
    /// </summary>
    public class ExtensionFilter
    {
        /// <summary>
        /// Gets the all files filter in the form "All Files|*.*".
        /// </summary>
        public static readonly ExtensionFilter AllFilesFilter = new ExtensionFilter(Properties.Resources.FilePickerControl_AllFilesFilter, "*.*");

        private readonly Func<string, bool> filterFunc;
        private readonly string[] extensionPatterns;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtensionFilter"/> class.
        /// If one or more patterns is given, only files matching this patterns will be enumerated. Otherwise the filter matches all files.
        /// Extension patterns can be more specific, like "*.img.zip" which would match "test.img.zip" but not "test.zip.img".
        /// </summary>
        /// <param name="displayName">The name of the extension filter.</param>
        /// <param name="extensionPatterns">The extension patterns used for filtering.</param>
        public ExtensionFilter(string displayName, params string[] extensionPatterns)
            : this(displayName, null, extensionPatterns)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtensionFilter"/> class.
        /// If one or more patterns is given, only files matching this patterns will be enumerated. Otherwise the filter matches all files.
        /// Extension patterns can be more specific, like "*.img.zip" which would match "test.img.zip" but not "test.zip.img".
        /// </summary>
        /// <param name="displayName">The name of the extension filter.</param>
        /// <param name="filterFunc">The function for filtering the files.</param>
        /// <param name="extensionPatterns">The extension patterns used for filtering.</param>
        public ExtensionFilter(string displayName, Func<string, bool> filterFunc, params string[] extensionPatterns)
        {
            this.filterFunc = filterFunc;
            this.DisplayName = displayName;
            // A null pattern array is treated as empty, which makes FilterFiles fall back to
            // "*.*".
            string[] patterns = extensionPatterns ?? new string[0];

            // Eventually split semicolon separated patterns (as can be used with some Windows Forms controls)
            // and filter out duplicates ignoring whitespaces
            this.extensionPatterns = patterns
                .SelectMany(m => m.Split(';'))
                .Select(p => p.Trim())
                .Distinct()
                .ToArray();
        }

        /// <summary>
        /// Gets the name of the extension filter.
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// Gets the file name patterns which will be considered by this <see cref="ExtensionFilter"/>.
        /// </summary>
        public IEnumerable<string> ExtensionsMasks => this.extensionPatterns;

        /// <summary>
        /// Checks if the filters use the provided extension for filtering.
        /// </summary>
        /// <param name="extension">The extensions to test.</param>
        /// <returns>If the filters use the provided extension for filtering.</returns>
        public bool HasFilterByExtension(string extension)
        {
            // This is a case-sensitive suffix test on the pattern text. For example, "jpg" matches
            // "*.jpg", but "JPG" does not.
            return !string.IsNullOrEmpty(extension) && this.extensionPatterns.Any(m => m.EndsWith(extension));
        }

        /// <summary>
        /// Filters all files residing in the given directory with the extension patterns.
        /// </summary>
        /// <param name="directoryInfo">The <see cref="DirectoryInfo"/> to search in.</param>
        /// <returns>All files in the given directory which match the extension patterns.</returns>
        public IEnumerable<FileInfo> FilterFiles(DirectoryInfo directoryInfo)
        {
            if (directoryInfo == null)
            {
                return Enumerable.Empty<FileInfo>();
            }

            // Each pattern is enumerated separately, so a file can match more than one pattern.
            // Duplicates are removed by name, ignoring case.
            var fileInfos = (this.extensionPatterns.Any() ? this.extensionPatterns : AllFilesFilter.extensionPatterns)
                                .SelectMany(m => directoryInfo.EnumerateFiles(m))
                                .Distinct(new GenericComparer<FileInfo>((x, y) => string.Equals(x.Name, y.Name, StringComparison.InvariantCultureIgnoreCase), fi => fi.Name.GetHashCode()));

            if (this.filterFunc != null)
            {
                // filterFunc receives only the file name, without the directory, and narrows the
                // pattern matches further.
                fileInfos = fileInfos.Where(c => this.filterFunc(c.Name));
            }

            return fileInfos;
        }
    }
}
