using Alrinor.Sprout.Data;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using System;
using System.Collections.Generic;

namespace Converters
{
    /// <summary>
    /// Helper to track whether any entity of the given types was exported.
    /// </summary>
    internal sealed class ExportCompletionTracker
    {
        private ExportResult exportResult;
        private Type[] transformationSetTypes;

        /// <summary>
        /// Constructor of <see cref="ExportCompletionTracker"/>.
        /// </summary>
        public ExportCompletionTracker(ExportResult exportResult, Type[] transformationSetTypes)
        {
            this.exportResult = exportResult;
            this.transformationSetTypes = transformationSetTypes;
        }

        /// <summary>
        /// Determines whether the change context contains an entity of the tracked types and marks the export result as having exported data.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="operation">The operation.</param>
        /// <param name="changeContext">The change context.</param>
        public void TrackExportedEntities(ICatalogOperationUnit operationUnit, CatalogOperation operation, object changeContext)
        {
            // Only Get operations count, and checking stops once one match has been found.
            if (this.exportResult.HasDataExported || operation != CatalogOperation.Get)
            {
                return;
            }

            // The change context may hold one entity or a sequence of them; the cast decides which
            // branch below applies.
            IEnumerable<Entity> entities = changeContext as IEnumerable<Entity>;

            for (int i = 0; i < transformationSetTypes.Length; i++)
            {
                Type type = transformationSetTypes[i];
                if (entities != null)
                {
                    foreach (Entity entity in entities)
                    {
                        if (type.IsInstanceOfType(entity))
                        {
                            // On the first match the flag is set and this handler removes itself
                            // from the operation unit, so later reads cost nothing.
                            this.exportResult.HasDataExported = true;
                            operationUnit.Gatherer = null;
                            return;
                        }
                    }
                }
                else if (type.IsInstanceOfType(changeContext))
                {
                    this.exportResult.HasDataExported = true;
                    operationUnit.Gatherer = null;
                    return;
                }
            }
        }
    }
}
