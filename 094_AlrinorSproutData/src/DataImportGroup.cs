using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data
{
    /// <summary>
    /// This class holds a named group of file types supported for import
    /// </summary>
    public sealed class DataImportGroup
    {
        private readonly string displayName;
        /// <summary>
        /// The sequence is stored as given, not copied, so later changes by the caller show through
        /// Extensions.
        /// </summary>
        private readonly IEnumerable<SupportedFileType> extensions;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataImportGroup"/> class.
        /// </summary>
        /// <param name="displayName">The display name of the group.</param>
        /// <param name="extensions">The list of <see cref="SupportedFileType" /> file types to enable for import on the group.</param>
        public DataImportGroup(string displayName, IEnumerable<SupportedFileType> extensions)
        {
            // The display name is not checked and may be null or empty.
            this.displayName = displayName;
            // A null list throws ArgumentException rather than ArgumentNullException, so callers
            // catching by type must catch ArgumentException. An empty list is accepted.
            this.extensions = extensions ?? throw new ArgumentException("Unsupported file types for import");
        }

        /// <summary>
        /// Gets the display name of the Data Import.
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
        }

        /// <summary>
        /// Gets the file types to enable for import on the group.
        /// </summary>
        public IEnumerable<SupportedFileType> Extensions
        {
            get { return extensions; }
        }
    }
}
