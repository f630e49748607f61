#region using

using Alrinor.Sprout.Persistence.Contracts;

#endregion

namespace Alrinor.Sprout.Data.Lgo
{
    /// <summary>
    /// Turns catalog notifications into the HasDataImported flag on one import result.
    /// </summary>
    internal sealed class UpdateImportResult
    {
        #region Fields

        private readonly ImportResult importResult;

        #endregion

        #region Constructors

        public UpdateImportResult(ImportResult result)
        {
            importResult = result;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Only a Put of a new entity counts. After the first one the gatherer detaches itself
        /// from the unit, so the flag is set once.
        /// </summary>
        public void ProjectCatalogGatherer( ICatalogOperationUnit unit,
                                            CatalogOperation      catalogOperation,
                                            object                obj )
        {
            if ( catalogOperation == CatalogOperation.Put )
            {
                importResult.HasDataImported = true;
                unit.Gatherer = null;
            }
        }

        #endregion
    }
}
