/*
 * Watches catalog operations during an export and marks the export result as having data on the
 * first Get whose result is, or contains, an instance of a requested type. It then detaches itself
 * by clearing the catalog's Gatherer, so later operations are not inspected.
 */
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Persistence.Contracts;
using System;
using System.Collections.Generic;

namespace Converters
{
    internal sealed class ExportGatherer
    {
        private ExportResult exportResult;
        private Type[] requestedTypes;

        public ExportGatherer(ExportResult result, Type[] requestedTypes)
        {
            exportResult = result;
            this.requestedTypes = requestedTypes;
        }

        /// <summary>
        /// Operations other than Get, and calls made after a match, are ignored. A result that is
        /// an entity sequence is searched element by element; any other result is tested as a
        /// single object. For example, with CodeTable requested, a Get returning [Point, CodeTable]
        /// matches on the second element.
        /// </summary>
        public void MarkExportedIfMatched(ICatalogOperationUnit catalog, CatalogOperation operation, object queryResult)
        {
            if (!exportResult.HasDataExported && operation == CatalogOperation.Get)
            {
                var entities = queryResult as IEnumerable<Alrinor.Sprout.Model.Entity>;
                foreach (var requestedType in requestedTypes)
                {
                    if (entities is not null)
                    {
                        foreach (var entity in entities)
                        {
                            if (requestedType.IsInstanceOfType(entity))
                            {
                                exportResult.HasDataExported = true;
                                // Detaching here means the callback runs at most until the first
                                // match, so later large reads are not scanned.
                                catalog.Gatherer = null;
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (requestedType.IsInstanceOfType(queryResult))
                        {
                            exportResult.HasDataExported = true;
                            catalog.Gatherer = null;
                            return;
                        }
                    }
                }
            }
        }
    }
}
