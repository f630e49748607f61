using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    /// <summary>
    /// for import the code table external file.
    /// </summary>
    internal class CodeTableImportOrder : IImportOrder
    {
        /// <summary>
        /// The target table that every import in this order writes into.
        /// </summary>
        private readonly ICodeTable codeTable;
        private readonly DataContext dataContext;
        /// <summary>
        /// Built once in the constructor; the order of this list is the order the importers are
        /// exposed in.
        /// </summary>
        private readonly List<IDataImport> importers;

        private readonly string busyMessage;
        // this action will be called after imported
        private readonly Action onImportedAction;
        private readonly string title;

        /// <summary>
        /// Initializes a new instance of the CodeTableImportOrder class
        /// </summary>
        public CodeTableImportOrder(ICodeTable codeTable, DataContext dataContext, Action onImportedAction)
        {
            this.busyMessage = Properties.Resources.CodeTableImportOrder_busyMessage_Importing_codetables;
            this.title = Properties.Resources.CodeTableImportOrder_title_Import_Code_Table;

            if (codeTable == null)
            {
                throw new ArgumentNullException("codeTable");
            }

            if (dataContext == null)
            {
                throw new ArgumentNullException("dataContext");
            }

            this.codeTable = codeTable;

            this.dataContext = dataContext;

            this.onImportedAction = onImportedAction;

            // Importers come from two export sets: IDataImport exports that also implement
            // ICodeTableImport, and ICodeTableImport exports that also implement IDataImport. An
            // importer exported under both contracts can appear twice.
            importers = ServiceProvider.Current.GetExports<IDataImport>().Where(
                i => i.Value is ICodeTableImport).Select(i => i.Value).ToList();
            importers.AddRange(ServiceProvider.Current.GetExports<ICodeTableImport>().Select(i => i.Value).OfType<IDataImport>());
            // The built-in importer is always added last, so it is present even when nothing is
            // registered.
            importers.Add(new InfinityCodeTableFileImporter());
        }

        #region IImportOrder implement
        /// <summary>
        /// Gets the all file importer.
        /// </summary>
        /// <value>The all file importer.</value>
        public IDataImport AllFileImporter
        {
            // Returns null, so this order offers no single importer that covers all file types.
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the display name of all type, for example "All files".
        /// </summary>
        /// <value>The display name.</value>
        public string AllTypeDisplayName
        {
            get
            {
                return Properties.Resources.CodeTableImportOrder_AllTypeDisplayName_All_Code_Table_Files;
            }
        }

        /// <summary>
        /// Gets the busy message which is used as the display message when doing the import.
        /// </summary>
        /// <value>The busy message.</value>
        public string BusyMessage
        {
            get
            {
                return this.busyMessage;
            }
        }

        /// <summary>
        /// Gets the data importer.
        /// </summary>
        /// <value>The data importer.</value>
        public IEnumerable<IDataImport> DataImporter
        {
            get
            {
                return importers;
            }
        }

        /// <summary>
        /// Gets the on imported action, this action will be called after imported.
        /// </summary>
        /// <value>The on imported action.</value>
        public Action OnImportedAction
        {
            get
            {
                return onImportedAction;
            }
        }

        /// <summary>
        /// Gets the title
        /// </summary>
        public string Title
        {
            get
            {
                return this.title;
            }
        }

        /// <summary>
        /// Does the import.
        /// </summary>
        /// <param name="importer">The importer.</param>
        /// <param name="filename">The filename.</param>
        /// <returns>The ImportResult.</returns>
        public Task<ImportResult> DoImport(IDataImport importer, string filename)
        {
            // Only code table importers can write into the target table; any other importer gets a
            // completed result with HasDataImported false and nothing runs.
            var codeTableImporter = importer as ICodeTableImport;
            // The import runs on a thread-pool task, so ImportCodeTable must not touch UI objects.
            return codeTableImporter != null
                          ? Task.Run(() => codeTableImporter.ImportCodeTable(filename, this.codeTable, this.dataContext))
                          : Task.FromResult(new ImportResult { HasDataImported = false });
        }
        #endregion
    }
}
