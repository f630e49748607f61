using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class DeleteAlignmentOperation : DeleteOperation<Alignment>
    {
        internal DeleteAlignmentOperation(DeleteContext deleteContext) : base(deleteContext)
        {
        }

        internal static void Prepare(
            DeleteContext operation,
            OperationUnit operationUnit,
            QueryCache queryCache,
            IAlignment alignment)
        {
            // Guards against preparing the same alignment twice when several delete paths reach
            // it; an alignment already in the context is left untouched.
            if (!operation.Contains(alignment))
            {
                // get all facilityparts that reference this alignment.
                // if the alignment is a Stringline, then the key is of the Alignment typeand not the Stringline typefor road references.
                // We select both, the superclass and the Alignment subclass.
                var facilityParts = alignment.IsAlignment()
                    ? queryCache.AlignmentToFacilityPart[alignment].OfType<Road>()
                    : queryCache.StringLineToFacilityPart[alignment].OfType<Road>().Concat(queryCache.AlignmentToFacilityPart[alignment].OfType<Road>());

                // Road elements are looked up separately because a road can reference the
                // alignment only through its elements, not as a facility part.
                var roadElementReferences = alignment.IsAlignment()
                    ? queryCache.AlignmentToRoadElement[alignment]
                    : queryCache.StringLineToRoadElement[alignment];

                // get all the referring roads
                var roadsReferencingAlignment =
                    facilityParts.OfType<Road>().Concat(roadElementReferences.Select(p => p.First)).ToEntitySet();

                // delete operation to remove the alignment and stringline from all referring roads
                DeleteFeatureEntityOperation.Prepare(operation, operationUnit, queryCache, alignment);
                // Roads are edited through writable clones from the operation unit, never through
                // the query results themselves.
                foreach (var road in roadsReferencingAlignment.Select(operationUnit.GetWritableClone))
                {
                    // Captured before the alignment is removed, so the elements that used it can
                    // still be found and rebuilt afterwards.
                    var roadElements = road.RoadElements(alignment).ToList();

                    // if the alignment is referenced by the Road, and this is the running
                    // a delete target , then remove the reference
                    if (!road.RemoveAlignment(alignment))
                    {
                        // The road did not hold this alignment, so there is nothing to rebuild and
                        // the road is not marked modified.
                        continue;
                    }

                    // A degenerated road is only recorded as modified; its elements are not
                    // rebuilt.
                    if (road.IsDegenerated())
                    {
                        operation.AddModified(road);
                        continue;
                    }

                    // Stays null when the road has no surface, so elements are then rebuilt
                    // without a target surface.
                    Octree<Triangle> octree = null;
                    var surface = road.Surfaces(queryCache).FirstOrDefault();
                    if (surface != null)
                    {
                        octree = queryCache.TargetSurfaceOctrees[surface];
                    }

                    foreach (var roadElement in roadElements)
                    {
                        InfrastructureBuilder.UpdateRoadElement(road, roadElement, octree);
                    }

                    operation.AddModified(road);
                }
            }
        }

        /// <inheritdoc/>
        protected override void Prepare(OperationUnit operationUnit)
        {
            var alignment = Context.Fetch<Alignment>(operationUnit);
            // Roads must be in the batch query types before the static Prepare reads the road
            // lookups from the cache.
            QueryCache.AppendBatchQueryTypes(typeof(Road));
            Prepare(Context, operationUnit, operationUnit.QueryCache, alignment);
            // Base preparation runs last, after the referring roads have been updated and
            // registered.
            base.Prepare(operationUnit);
        }
    }
}
