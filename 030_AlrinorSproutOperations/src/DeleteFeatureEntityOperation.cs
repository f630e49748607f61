/*
 * Deletes feature entities and clears the references that images, image groups, surfaces and roads
 * hold to them. Each feature goes through the static Prepare, which queues it in a DeleteContext
 * and records writable clones of the entities whose links to it were cleared. The removal itself
 * runs afterwards, through the context. Delete drives this for a batch of features, and the
 * instance override does the same for the single entity its context fetches.
 */
namespace Alrinor.Sprout.Operations
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace.Cache;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Dom.Infrastructure;

    /// <summary>
    /// A delete operation for one FeatureEntity that also cleans up the references other entities
    /// hold to it.
    /// </summary>
    [System.Serializable]
    internal sealed class DeleteFeatureEntityOperation : DeleteOperation<FeatureEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteFeatureEntityOperation"/> class.
        /// </summary>
        /// <param name="deleteContext">The context for deletion.</param>
        internal DeleteFeatureEntityOperation(DeleteContext deleteContext)
            : base(deleteContext)
        {
        }

        internal static void Delete(OperationUnit operationUnit, IEnumerable<FeatureEntity> featuresToDelete, QueryCache queryCache)
        {
            // All features are prepared into one context before any removal runs, so a feature
            // listed twice is prepared only once, through the Contains check in Prepare.
            DeleteContext operation = new DeleteContext(operationUnit.RemovedEntities);

            foreach (var feature in featuresToDelete)
            {
                Prepare(operation, operationUnit, queryCache, feature);
            }
            operation.Remove(operationUnit);
        }

        internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, IFeature feature)
        {
            // Returning early keeps a feature that is already queued from being pushed and cleaned
            // up a second time.
            if (operation.Contains(feature))
            {
                return;
            }

            var images = queryCache.Images;
            var imageGroups = queryCache.ImageGroups;
            var surfaces = queryCache.Surfaces;
            var roads = queryCache.Roads;
            operation.PushBack(feature.Entity());
            // The query is lazy. Only images with at least one owner are cloned, and each clone is
            // made as the loop below enumerates, before RemoveOwner is tried on it.
            var imagesPush = from i in images where i.Owners != null && i.Owners.Count > 0 select operationUnit.GetWritableClone(i);
            //Sanitize references to all images when a feature gets deleted
            var imagesWithIncomingDependencies = imagesPush.Where(i => i.RemoveOwner((IEntity)feature));
            // Only clones on which RemoveOwner reports a change are recorded as modified.
            foreach (var image in imagesWithIncomingDependencies)
            {
            	operation.AddModified(image);
            }
            
            //Sanitize references to surfaces, like DSM and point cloud
            var imageGroupsPush = imageGroups.Where(ig => ig.MvsApplication != null);
            foreach (var ig in imageGroupsPush)
            {
                // Copying the loop variable gives the lambda its own captured value for this
                // iteration.
                var imageGroup = ig;
                // FastLazy defers the clone, so an image group is cloned only when one of its
                // slots matches the feature.
                var writableIG = new FastLazy<ImageGroup>(() => operationUnit.GetWritableClone(imageGroup));
                // The slots are tested in order: sparse cloud, then dense cloud, then DSM. Only
                // the first match is cleared.
                if (feature.IsIdentical(ig.MvsApplication.SparsePointCloud))
                {
                    writableIG.Value.MvsApplication.SparsePointCloud = null;
                    operation.AddModified(writableIG.Value);
                }
                else if(feature.IsIdentical(ig.MvsApplication.DensePointCloud))
                {
                    writableIG.Value.MvsApplication.DensePointCloud = null;
                    operation.AddModified(writableIG.Value);
                }
                else if(feature.IsIdentical(ig.MvsApplication.DSM))
                {
                    writableIG.Value.MvsApplication.DSM = null;
                    operation.AddModified(writableIG.Value);
                }
            }

            var surfacesPush = from s in surfaces where s.References != null select s;
            foreach (var sur in surfacesPush)
            {
                // The surface is cloned only when at least one reference points at the feature.
                // RemoveAll then drops every such reference, not just the first.
                if (sur.References.Any(r => feature.IsIdentical(r.Feature)))
                {
                    var writableSurface = operationUnit.GetWritableClone(sur);
                    writableSurface.References.RemoveAll(r => feature.IsIdentical(r.Feature));
                    operation.AddModified(writableSurface);
                }
            }

            // Only surfaces are looked up in roads, so any other kind of feature is finished here.
            var surface = feature as Surface;
            if (surface == null)
            {
                return;
            }

            //Don't forget the surface elements, which may be part of the roads too
            foreach (var road in roads)
            {
                Road writableRoad = null;

                if (road.Surfaces != null)
                {
                    // Road.Surfaces holds ids, so the match is made by Id. The road is recorded
                    // only if Remove reports that it actually removed the id.
                    if (road.Surfaces.Contains(surface.Id))
                    {
                        writableRoad = operationUnit.GetWritableClone(road);
                        if (writableRoad.Surfaces.Remove(surface.Id))
                        {
                            operation.AddModified(writableRoad);
                        }
                    }
                }

                //Surface elements
                for (int i = 0; i < road.RoadElements.Count; i++)
                {
                    // Every element of every road that uses the surface is cleared.
                    if (surface.IsIdentical(road.RoadElements[i].Surface))
                    {
                        // Elements are scanned on the original road but cleared on the writable
                        // clone at the same index, which relies on the clone keeping the same
                        // element order. GetWritableClone and AddModified are called again for
                        // each matching element.
                        writableRoad = operationUnit.GetWritableClone(road);
                        writableRoad.RoadElements[i].Surface = null;
                        operation.AddModified(writableRoad);
                    }
                }
            }
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            var feature = Context.Fetch<FeatureEntity>(operationUnit);
            // Image is registered with the cache's batch query types ahead of the shared Prepare,
            // which reads QueryCache.Images.
            QueryCache.AppendBatchQueryTypes(typeof(Image));
            Prepare(this.Context, operationUnit, this.QueryCache, feature);
            // The base Prepare runs only after all references have been cleared in this context.
            base.Prepare(operationUnit);
        }
    }
}
