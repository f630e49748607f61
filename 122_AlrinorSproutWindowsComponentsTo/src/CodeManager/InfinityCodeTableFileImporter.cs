using System;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    /// <summary>
    /// Built-in importer for the file type named in the resources; it only imports into an existing
    /// table via the three-argument ImportCodeTable.
    /// </summary>
    internal class InfinityCodeTableFileImporter : IDataImport, IDataConnector, ICodeTableImport
    {
        private readonly string displayName;

        private readonly string name;

        private readonly SupportedFileType[] supportedFileTypes;

        #region Constructor
        public InfinityCodeTableFileImporter()
        {
            this.displayName = Properties.Resources.InfinityCodeTableFile_Name;
            // The Name property always returns the fixed text "Name", whatever the file type.
            this.name = "Name";
            this.supportedFileTypes = new SupportedFileType[] { new SupportedFileType(Properties.Resources.InfinityCodeTableFile_FilterName, Properties.Resources.InfinityCodeTableFile_FileExtension) };
        }
        #endregion // Constructor

        #region IDataImport
        /// <summary>
        /// Gets the dependent file extensions.
        /// </summary>
        /// <value>The dependent file extensions.</value>
        public string[] DependentFileExtensions
        {
            get
            {
                // Null rather than an empty array, so callers must handle null.
                return null;
            }
        }

        /// <summary>
        /// Gets the displayName.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
        }

        /// <summary>
        /// Gets the Name.
        /// </summary>
        /// <value>The Name.</value>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// Gets the order index.
        /// </summary>
        public int OrderIndex
        {
            get
            {
                // Fixed position among importers; callers that sort by OrderIndex place this one
                // by this value.
                return 150;
            }
        }

        /// <summary>
        /// Gets the supported file types.
        /// </summary>
        /// <value>The supported file types.</value>
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                return this.supportedFileTypes;
            }
        }

        /// <summary>
        /// Gets a value indicating whether supports multithreading.
        /// </summary>
        public bool SupportsMultithreading
        {
            get
            {
                // Reports multithreading support, which fits with the import order calling it from
                // Task.Run.
                return true;
            }
        }

        /// <summary>
        /// Queries the data connector to determine whether the specified fullPath can be imported with
        /// this data connector.
        /// </summary>
        /// <param name="fullPath">The full path.</param>
        /// <returns>An IDataConnectorQueryResult instance.</returns>
        public CheckFileResult CheckFile(string fullPath)
        {
            // The check loads the whole file, so its cost grows with file size.
            try
            {
                // A successful load that returns null gives a negative result with an empty
                // display name.
                return InfinityCodeTableFile.Default.Load(fullPath) != null
                           ? new CheckFileResult(this, DisplayName, true)
                           : new CheckFileResult(this, string.Empty, false);
            }
            catch (Exception e)
            {
                // A load that throws still reports true and carries the exception, so the caller
                // gets the error instead of the file being silently rejected.
#if OTHER_DOMAIN_VERSION
                return new CheckFileResult(this, e, true);
#endif
            }
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        /// <summary>
        /// Imports the specified file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="context">The context.</param>
        /// <returns>The ImportResult.</returns>
        public ImportResult Import(string fileName, DataContext context)
        {
            // Import without a target table is not supported; use the three-argument
            // ImportCodeTable.
            throw new NotSupportedException();
        }
        #endregion // IDataImport

        #region ICodeTableImport
        /// <summary>
        /// Imports the code table.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="context">The context.</param>
        /// <returns>The ImportResult.</returns>
        public ImportResult ImportCodeTable(string fileName, DataContext context)
        {
            // Also not supported: a code table import needs a target table.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Import the code table.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="codeTable">The codeTable.</param>
        /// <param name="context">The context.</param>
        /// <returns>The ImportResult.</returns>
        public ImportResult ImportCodeTable(string fileName, ICodeTable codeTable, DataContext context)
        {
            // The context is not used; the file content goes straight into the given table, and
            // any exception from the load propagates to the caller's task.
            InfinityCodeTableFile.Default.Import(fileName, codeTable);

            // HasDataImported is true whenever Import returns without throwing, even if the file
            // added no codes.
            var ret = new ImportResult { HasDataImported = true };
            return ret;
        }
        #endregion  // ICodeTableImport
    }
}
