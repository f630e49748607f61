using Alrinor.Sprout.Data;
using Alrinor.Sprout.Persistence.Contracts;

namespace Converters
{
    /// <summary>
    /// Temp gather helper for import to know if something was imported
    /// </summary>
    internal sealed class ImportCompletionTracker
    {
        /// <summary>
        /// Result of import
        /// </summary>
        private ImportResult importResult;
        public ImportCompletionTracker(ImportResult importResult)
        {
            this.importResult = importResult;
        }

        /// <summary>
        /// on catalog changed to show that data was imported
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="operation">The operation.</param>
        /// <param name="changeContext">The change context.</param>
        public void TrackImportedEntities(ICatalogOperationUnit operationUnit, CatalogOperation operation, object changeContext)
        {
            // Any Put or Update marks the import as having data, whatever the entity type; Get
            // and other operations are ignored.
            if (operation == CatalogOperation.Update || operation == CatalogOperation.Put)
            {
                this.importResult.HasDataImported = true;
                // The handler detaches itself after the first change so later changes cost
                // nothing.
                operationUnit.Gatherer = null;
            }
        }
    }
}
