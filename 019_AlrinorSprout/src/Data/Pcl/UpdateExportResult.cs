#region using

using System;
using System.Linq;
using Alrinor.Sprout.Persistence.Contracts;

#endregion

namespace Alrinor.Sprout.Data.Pcl
{
    /// <summary>
    /// Turns catalog notifications into the HasDataExported flag on one export result: an object of one
    /// of the exported types that the export reads counts as exported data.
    /// </summary>
    internal sealed class UpdateExportResult
    {
        #region Fields

        private readonly ExportResult exportResult;
        private readonly Type[]       types;

        #endregion

        #region Constructors

        public UpdateExportResult( ExportResult result, Type[] types )
        {
            exportResult = result;
            this.types   = types;
        }

        #endregion

        #region Methods

        public void ProjectCatalogGatherer( ICatalogOperationUnit unit,
                                            CatalogOperation      catalogOperation,
                                            object                obj )
        {
            if ( catalogOperation == CatalogOperation.Get && obj != null && types.Any( t => t.IsInstanceOfType( obj ) ) )
            {
                exportResult.HasDataExported = true;
            }
        }

        #endregion
    }
}
