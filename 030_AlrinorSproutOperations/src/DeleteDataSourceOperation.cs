/*
 * Collects everything that must be deleted or changed when a data source is removed. The static
 * Prepare pushes the data source entity into the delete context and hands each groupable item
 * linked to it to that item type's own delete preparation. It also detaches items that survive the
 * deletion by clearing their data source on writable clones, and strips code instances tied to the
 * data source from the abstract points in the query cache. The instance Prepare fetches the
 * target, registers extra batch query types, runs the static pass, and then defers to the base
 * class.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dom;
    using Dom.Bim;
    using Dom.Coding;
    using Dom.CoordinateSystems;
    using Dom.Features;
    using Dom.Gnss;
    using Dom.Imaging;
    using Dom.Infrastructure;
    using Dom.Infrastructure.Road;
    using Dom.Level.Applications;
    using Dom.Scanning;
    using Dom.Tps;
    using Dom.Tps.Applications;
    using Model;
    using Workspace.Cache;

    [Serializable]
    internal sealed class DeleteDataSourceOperation : DeleteOperation<DataSource>
    {
        internal DeleteDataSourceOperation(DeleteContext deleteContext)
            : base(deleteContext)
        {
        }

        /// <summary>
        /// Can be reached from other preparations as well as from the instance Prepare, so it has
        /// to tolerate being called for a data source that was already queued.
        /// </summary>
        internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache,
            IDataSource dataSource)
        {
            // Returning early keeps the data source from being queued twice and stops mutual
            // recursion between delete preparations from looping.
            if (operation.Contains(dataSource))
                return;

            var abstractPoints = queryCache.AbstractPoints;
            // Precondition: the cache's data-source map must hold an entry for this data source,
            // because the dictionary indexer is used rather than TryGetValue.
            ISet<Groupable> groupables =
                ((IDictionary<IDataSource, ISet<Groupable>>)queryCache.DataSourceToGroupables)[dataSource];

            // The entity is queued before its children, so any nested preparation that comes back
            // to this data source hits the Contains guard above.
            operation.PushBack(dataSource.Entity());

            foreach (var gnssTrack in groupables.OfType<GNSSTrack>())
            {
                DeleteGNSSTrackOperation.Prepare(operation, operationUnit, queryCache, gnssTrack);
            }

            foreach (var measurementEntity in groupables.OfType<MeasurementEntity>())
            {
                DeleteMeasurementEntityOperation.Prepare(operation, operationUnit, queryCache, measurementEntity);
            }

            foreach (var setup in groupables.OfType<SetupEntity>())
            {
                DeleteSetupEntityOperation.Prepare(operation, operationUnit, queryCache, setup);
            }

            foreach (var technicalPoint in groupables.OfType<TechnicalPoint>())
            {
                // The predicate matches by identity against the data source being deleted, so only
                // entries tied to it are affected.
                DeleteTechnicalPointOperation.Prepare(operation, operationUnit, queryCache, technicalPoint,
                    avgc => avgc.DataSource.IsIdentical(dataSource), null, true);
            }

            foreach (var scan in groupables.OfType<Scan>())
            {
                DeleteScanOperation.Prepare(operation, operationUnit, queryCache, scan);
            }

            foreach (var featureEntity in groupables.OfType<FeatureEntity>())
            {
                DeleteFeatureEntityOperation.Prepare(operation, operationUnit, queryCache, featureEntity);
            }

            foreach (var image in groupables.OfType<Image>())
            {
                List<ImageGroup> obsoleteImageGroups;
                DeleteImageOperation.Prepare(operation, operationUnit, queryCache, image, out obsoleteImageGroups);
            }

            foreach (var imageGroup in groupables.OfType<ImageGroup>())
            {
                DeleteImageGroupOperation.Prepare(operation, operationUnit, queryCache, imageGroup);
            }

            // Each set is cloned writable before RemoveOwner is called, and only sets where an
            // owner was actually removed are recorded as modified.
            foreach (var transformationSet in groupables.OfType<TransformationSet>().Select(operationUnit.GetWritableClone))
            {
                if (!transformationSet.RemoveOwner(dataSource.Entity()))
                {
                    continue;
                }

                operation.AddModified(transformationSet);
            }

            foreach (var layer in groupables.OfType<Layer>())
            {
                DeleteLayerOperation.Prepare(operation, operationUnit, queryCache, layer);
            }

            foreach (var commonClass in groupables.OfType<TPSReflector>())
            {
                DeleteTPSReflectorOperation.Prepare(operation, operationUnit, queryCache, commonClass);
            }

            foreach (var tpsTraverseApplication in groupables.OfType<TPSTraverseApplication>())
            {
                DeleteTPSTraverseApplicationOperation.Prepare(operation, operationUnit, queryCache,
                    tpsTraverseApplication);
            }

            foreach (var levelLineApplication in groupables.OfType<LevelLineApplication>())
            {
                DeleteLevelLineApplicationOperation.Prepare(operation, operationUnit, queryCache,
                    levelLineApplication);
            }

            // This pass handles the remaining item kinds. A code table with a null or empty name
            // is deleted, while a named one is kept and only loses its link to the data source.
            foreach (var item in groupables)
            {
                var codeTable = item as CodeTable;
                if (codeTable != null)
                {
                    if (string.IsNullOrEmpty(codeTable.Name))
                    {
                        operation.PushBack(codeTable);
                    }
                    else
                    {
                        var writableItem = operationUnit.GetWritableClone<Groupable>(item);
                        writableItem.DataSource = null;
                        operation.AddModified(writableItem);
                    }

                    continue;
                }

                // Each of these kinds is deleted outright along with the data source.
                if (item is ApplicationEntity)
                    operation.PushBack(item);
                else if (item is Group)
                    operation.PushBack(item);
                else if (item is ScanGroup)
                    operation.PushBack(item);
                else if (item is IfcModel)
                    operation.PushBack(item);
                else if (item is FreeCode)
                    operation.PushBack(item);
                else if (item is FacilityPart)
                    operation.PushBack(item);
                else if (item is TransformationSet || item is CrossSectionTemplate)
                {
                    var writableItem = operationUnit.GetWritableClone<Groupable>(item);
                    writableItem.DataSource = null;
                    operation.AddModified(writableItem);
                }
            }

            // The first null and empty checks run on the cached instance, so no writable clone is
            // created for points that carry no code instances. The same checks are then repeated
            // on the clone.
            foreach (var abstractPoint in abstractPoints)
            {
                List<ICodeInstance> codeInstances = abstractPoint.CodeInstances;
                if (codeInstances == null)
                    continue;

                if (codeInstances.Count <= 0)
                    continue;

                AbstractPoint writableAbstractPoint = operationUnit.GetWritableClone(abstractPoint);
                codeInstances = writableAbstractPoint.CodeInstances;
                if (codeInstances == null)
                    continue;

                if (codeInstances.Count <= 0)
                    continue;

                // RemoveAll returns how many entries it removed, and zero means the point is
                // unchanged and is skipped. For example, with 3 code instances where 2 belong to
                // this data source, it returns 2 and 1 remains.
                if (codeInstances.RemoveAll(ci => ci.DataSource.IsIdentical(dataSource)) <= 0)
                    continue;

                // An emptied list is replaced by null, which matches the no-code-instances state
                // that the checks above already treat as empty.
                if (codeInstances.Count == 0)
                    writableAbstractPoint.CodeInstances = null;

                operation.AddModified(writableAbstractPoint);
            }
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            var target = Context.Fetch<DataSource>(operationUnit);

            // These types are registered before the static pass reads operationUnit.QueryCache.
            QueryCache.AppendBatchQueryTypes(typeof(FeatureEntity), typeof(SetupEntity), typeof(TransformationSet));

            Prepare(Context, operationUnit, operationUnit.QueryCache, target);

            // The base preparation runs last, after the context has been filled with every
            // deletion and modification.
            base.Prepare(operationUnit);
        }
    }
}
