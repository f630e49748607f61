/*
 * Records in a shared ImportResult whether a catalog operation unit put any data, serving as the
 * gatherer callback that E57DataImport installs for the length of an import.
 */
using Alrinor.Sprout.Persistence.Contracts;
using System;

namespace Alrinor.Sprout.Data.E57
{
  internal sealed class UpdateImportResult
  {
    private ImportResult importResult;

    public UpdateImportResult(ImportResult result)
    {
      this.importResult = result;
    }

    public void ProjectCatalogGatherer(ICatalogOperationUnit unit, Alrinor.Sprout.Persistence.Contracts.CatalogOperation catalogOperation, object obj)
    {
      // Other catalog operations are ignored; only puts of new entities count as imported data.
      if (catalogOperation != Alrinor.Sprout.Persistence.Contracts.CatalogOperation.Put)
        return;
      this.importResult.HasDataImported = true;
      // Unhooks itself from this unit after the first Put, so later puts on the unit don't call
      // back while HasDataImported stays true.
      unit.Gatherer = (Action<ICatalogOperationUnit, Alrinor.Sprout.Persistence.Contracts.CatalogOperation, object>) null;
    }
  }
}
