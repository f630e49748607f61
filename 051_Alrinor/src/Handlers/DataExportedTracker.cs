/*
 * DataExportedTracker watches catalog operations and records on an ExportResult whether any object
 * of the given types was read. It acts only on Get operations, and only while nothing has been
 * recorded yet. A match sets HasDataExported and clears the unit's Gatherer, so later operations
 * on that unit reach it no further through the gatherer.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
#pragma warning disable 1591

namespace Handlers
{
    internal sealed class DataExportedTracker
    {
        public DataExportedTracker(ExportResult exportResult, Type[] types)
        {
            this.exportResult = exportResult;
            this.types = types;
        }

        public void HandleOperation(ICatalogOperationUnit catalogOperationUnit, CatalogOperation catalogOperation, object targetObject)
        {
            // Once HasDataExported is true, every later call returns at once without inspecting
            // the target.
            if (!this.exportResult.HasDataExported && catalogOperation.CompareTo(CatalogOperation.Get) == 0)
            {
                IEnumerable<Entity> enumerable = targetObject as IEnumerable<Entity>;
                foreach (Type type in this.types)
                {
                    // For an Entity sequence, the whole sequence is scanned once per type. A type
                    // with no matching entity moves on to the next type, and the target itself is
                    // not tested.
                    if (enumerable != null)
                    {
                        using (IEnumerator<Entity> enumerator = enumerable.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                if (type.IsInstanceOfType(enumerator.Current))
                                {
                                    this.exportResult.HasDataExported = true;
                                    catalogOperationUnit.Gatherer = null;
                                    // Returns rather than breaks so the outer type loop also stops
                                    // after the first match.
                                    return;
                                }
                            }
                            continue;
                        }
                    }
                    // Reached only when the target is not an Entity sequence; an empty type array
                    // leaves the result unchanged.
                    if (type.IsInstanceOfType(targetObject))
                    {
                        this.exportResult.HasDataExported = true;
                        catalogOperationUnit.Gatherer = null;
                        break;
                    }
                }
            }
        }

        private Type[] types;
        private ExportResult exportResult;
    }
}
