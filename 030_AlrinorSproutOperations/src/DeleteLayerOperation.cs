/*
 * Deletes a layer by queuing its entity for removal and detaching the abstract points, features,
 * code tables, code groups and codes in the query cache that refer to it. The static Prepare takes
 * writable clones through the operation unit, clears their layer reference, turns style sources
 * that pointed at the layer back to Style, and records each changed clone on the delete context.
 * The instance Prepare fetches the layer, registers code tables, code groups and layers for batch
 * querying, runs the static pass, then hands over to the base Prepare.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace.Cache;

    [Serializable]
    internal sealed class DeleteLayerOperation : DeleteOperation<Layer>
    {
        internal DeleteLayerOperation(DeleteContext deleteContext)
            : base(deleteContext)
        {
            ModifyLiveUpdateFlags(OperationLiveUpdateFlags.None, OperationLiveUpdateFlags.None);
        }

        internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, ILayer layer)
        {
            // If the context already holds this layer, the pass stops, so the entity is not pushed
            // again and its dependents are not cloned and recorded a second time.
            if (operation.Contains(layer))
            {
                return;
            }

            var abstractPoints = queryCache.AbstractPoints;
            var features = queryCache.Features;
            var codeTables = queryCache.CodeTables;

            // The layer is queued before its dependents are scanned, so a repeated call for the
            // same layer stops at the check above.
            operation.PushBack(layer.Entity());

            foreach (var abstractPoint in abstractPoints)
            {
                if (abstractPoint.Layer.IsIdentical(layer))
                {
                    // Changes go to the writable clone, not to the cached entity, and only the
                    // clone is registered with the context.
                    var writableAbstractPoint = operationUnit.GetWritableClone(abstractPoint);
                    writableAbstractPoint.Layer = null;

                    operation.AddModified(writableAbstractPoint);
                }
            }

            foreach (var featureEntity in features)
            {
                if (featureEntity.Layer.IsIdentical(layer))
                {
                    var writableFeatureEntity = operationUnit.GetWritableClone(featureEntity);
                    writableFeatureEntity.Layer = null;

                    // A style picker source left at Layer would point at a layer that no longer
                    // exists; for example, a StrokeColorSource of Layer becomes Style, while
                    // sources with any other value are left as they are.
                    var featureStylePicker = writableFeatureEntity.StylePicker;
                    if (featureStylePicker != null)
                    {
                        if (featureStylePicker.StrokeColorSource == FeatureStyleSource.Layer)
                        {
                            featureStylePicker.StrokeColorSource = FeatureStyleSource.Style;
                        }

                        if (featureStylePicker.StrokePatternSource == FeatureStyleSource.Layer)
                        {
                            featureStylePicker.StrokePatternSource = FeatureStyleSource.Style;
                        }

                        if (featureStylePicker.StrokeThicknessSource == FeatureStyleSource.Layer)
                        {
                            featureStylePicker.StrokeThicknessSource = FeatureStyleSource.Style;
                        }

                        if (featureStylePicker.ShadingColorSource == FeatureStyleSource.Layer)
                        {
                            featureStylePicker.ShadingColorSource = FeatureStyleSource.Style;
                        }

                        if (featureStylePicker.ShadingPatternSource == FeatureStyleSource.Layer)
                        {
                            featureStylePicker.ShadingPatternSource = FeatureStyleSource.Style;
                        }
                    }

                    operation.AddModified(writableFeatureEntity);
                }
            }

            // The query is deferred, so each code table is cloned as the loop reaches it,
            // including tables that turn out not to refer to the layer and are never recorded.
            var codeTableClones = from c in codeTables select operationUnit.GetWritableClone(c);
            foreach (CodeTable codeTable in codeTableClones)
            {
                if (codeTable.Layers != null && codeTable.Layers.Any(l => l.IsIdentical(layer)))
                {
                    // RemoveAll returns the number of entries removed; given the Any check above
                    // this is at least one, so the table is recorded.
                    if (codeTable.Layers.RemoveAll(l => l.IsIdentical(layer)) > 0)
                    {
                        operation.AddModified(codeTable);
                    }
                }

                if (codeTable.CodeGroups != null)
                {
                    foreach (ICodeGroup codeGroup in codeTable.CodeGroups)
                    {
                        if (codeGroup.Layer != null && codeGroup.Layer.IsIdentical(layer))
                        {
                            codeGroup.Layer = null;

                            if (codeGroup.StyleSource == FeatureStyleSource.Layer)
                            {
                                codeGroup.StyleSource = FeatureStyleSource.Style;
                            }

                            // The group is changed through the cloned table, so the table is what
                            // gets recorded, once for each matching group or code.
                            operation.AddModified(codeTable);
                        }

                        foreach (ICode code in codeGroup.Codes)
                        {
                            if (code.Layer != null && code.Layer.IsIdentical(layer))
                            {
                                code.Layer = null;

                                if (code.StyleSource == FeatureStyleSource.Layer)
                                {
                                    code.StyleSource = FeatureStyleSource.Style;
                                }

                                operation.AddModified(codeTable);
                            }
                        }
                    }
                }
            }
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            // The layer to delete is resolved from the context for this operation unit.
            var layer = Context.Fetch<Layer>(operationUnit);

            // The query types are registered before the static pass reads code tables from the
            // cache.
            QueryCache.AppendBatchQueryTypes(typeof(CodeTable), typeof(CodeGroup), typeof(Layer));
            Prepare(Context, operationUnit, operationUnit.QueryCache, layer);
            // The base Prepare runs only after the layer and all its dependents have been
            // recorded.
            base.Prepare(operationUnit);
        }
    }
}
