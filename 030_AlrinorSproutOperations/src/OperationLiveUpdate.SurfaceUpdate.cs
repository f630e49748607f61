/*
 * Works out, after a live-update operation, which surfaces need a full remesh, a constraint-only
 * mesh update or just recontouring, and then which roads must be rebuilt or have their element
 * surfaces remeshed. Each modified surface is compared with its pre-operation copy in QueryCache,
 * and surface contributors and road exclusion flags are gathered. The mesh calculation, the
 * contour engine and the infrastructure builder are then called in that order. It reads and
 * extends fields shared with the rest of the partial class, such as modifiedSurfaces,
 * transformedScans, transformedPoints and operationUnit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
    public sealed partial class OperationLiveUpdate
    {
        /// <summary>
        /// The order of the steps matters: remesh and constraint passes fill updatedMesh, which
        /// then drives road rebuilding, and road rebuilding sets isAnyRoadEdited, which gates the
        /// final per-element remesh.
        /// </summary>
        private void UpdateSurfaces()
        {
            // Only execute mesh calculation lazily, i.e., if we actually need to remesh/recontour a surface
            var meshCalculation = new FastLazy<IMeshCalculation>(() => ServiceProvider.Current.GetExport<IMeshCalculation>().Value);

            // Surfaces whose contour settings changed but whose mesh may stay as is; entries are
            // removed again if a remesh or constraint pass takes the surface.
            var updatedSurfacesContour = new EntitySet<Surface>();
            // Surfaces whose mesh or shape changed; roads referencing any of them are rebuilt
            // further down.
            var updatedMesh = new EntitySet<Surface>();

            foreach (var surface in operationUnit.ModifiedEntities.OfType<Surface>())
            {
                // The cached surface holds the values from before the operation, so each setting
                // below is compared old against new.
                var sourceSurface = QueryCache.Surfaces.Find(surface.Id);
                // A triangle-size change is a mesh-settings change, so the surface joins
                // modifiedSurfaces and its contour settings are not compared.
                if (!PrecisionExtensions.AlmostEqual(surface.MaxTriangleSize, sourceSurface.MaxTriangleSize) ||
                    !PrecisionExtensions.AlmostEqual(surface.MinTriangleSize, sourceSurface.MinTriangleSize))
                {
                    // modifiedSurfaces is a field, so it may already hold surfaces added elsewhere
                    // before this method runs.
                    modifiedSurfaces.Add(surface);
                }
                else if (surface.HasNativeContours() && sourceSurface.HasNativeContours())
                {
                    if (!PrecisionExtensions.AlmostEqual(surface.MinorContourInterval, sourceSurface.MinorContourInterval) ||
                        surface.MajorContourFrequency != sourceSurface.MajorContourFrequency ||
                        surface.ApplyMinContourEdgeLength != sourceSurface.ApplyMinContourEdgeLength ||
                        !MathPrecision.AlmostEqualNaNAware(surface.MinContourEdgeLength, sourceSurface.MinContourEdgeLength) ||
                        surface.ContourSmoothingKind != sourceSurface.ContourSmoothingKind ||
                        surface.MinNumberOfContourPoints != sourceSurface.MinNumberOfContourPoints ||
                        surface.ContourSmoothingIntensity != sourceSurface.ContourSmoothingIntensity ||
                        !PrecisionExtensions.AlmostEqual(surface.MaxContourEdgeLength, sourceSurface.MaxContourEdgeLength))
                    {
                        updatedSurfacesContour.Add(surface);
                    }
                }

                // A changed shape only marks the mesh as updated for the road rebuild; it does not
                // by itself trigger a remesh here.
                if (sourceSurface.Shape != null && !sourceSurface.Shape.Equals(surface.Shape))
                {
                    updatedMesh.Add(surface);
                }
            }

            // First check if we are changing stations in live update, then we should remesh all surfaces that are not computed
            var operationTypes = Operation.GetTypes(operation);
            // Station or instrument setup changes affect every surface, so all unmeshed surfaces
            // from the modified set and the caller cache are queued as modified.
            if (operationTypes.Contains(typeof(ModifySetupEntityTechnicalPointOperation)) || operationTypes.Contains(typeof(ModifyTPSInstrumentSetupOperation)))
            {
                var unmeshedSurfaces = operationUnit.ModifiedEntities.OfType<Surface>()
                    .Concat(CallerQueryCache.Surfaces)
                    .ToEntitySet()
                    .Where(s => !IsMeshed(s))
                    .ToList();
                modifiedSurfaces.AddRange(unmeshedSurfaces);
            }

            // Contributors are entities whose change or removal can alter surfaces, plus the scans
            // and points transformed by this operation.
            var surfaceContributors = new EntitySet<Entity>();
            surfaceContributors.AddRange(operationUnit.RemovedEntities.Where(e => IsSurfaceContributor(e)));
            surfaceContributors.AddRange(operationUnit.ModifiedEntities.Where(e => IsSurfaceContributor(e)));
            surfaceContributors.AddRange(transformedScans);
            surfaceContributors.AddRange(transformedPoints);

            var affectedRoads = new EntitySet<Road>(operationUnit.ModifiedEntities.OfType<Road>());
            // String-line alignments count whether they are new, modified or removed.
            var affectedStringLines = new EntitySet<Alignment>(operationUnit.NewOrModifiedEntities.Concat(operationUnit.RemovedEntities).OfType<Alignment>().Where(a => a.IsStringLine()));
            var existingRoads = new EntityDictionary<Road>();

            // Any string-line change counts as a road edit; only when there is none are the
            // modified roads compared element by element with their cached versions.
            bool isAnyRoadEdited = affectedStringLines.Count > 0;
            if (!isAnyRoadEdited)
            {
                var queryCache = QueryCache;
                foreach (Road resurfaceRoad in affectedRoads)
                {
                    var mainRoad = queryCache.Roads.Find(resurfaceRoad.Id);
                    if (mainRoad == null)
                        continue;
                    // existingRoads is filled only in this branch, so when a string line changed
                    // it stays empty and the flag comparison in the final loop never applies.
                    existingRoads.Add(mainRoad.Id, mainRoad);

                    var mainRoadElements = mainRoad.RoadElements.ToDictionary(e => e.Id);
                    foreach (var resurfaceRoadElement in resurfaceRoad.RoadElements)
                    {
                        IRoadElement mainRoadElement;
                        if (!mainRoadElements.TryGetValue(resurfaceRoadElement.Id, out mainRoadElement))
                            continue;

                        // An element counts as edited when its located-by exclusion or any
                        // component's exclude-from-surface flag differs, compared in component
                        // order.
                        if (resurfaceRoadElement.ExcludeLocatedByFromSurface() != mainRoadElement.ExcludeLocatedByFromSurface() ||
                            !Sequence.Equals<bool>(resurfaceRoadElement.Components.Select(c => c.ExcludeFromSurface()), mainRoadElement.Components.Select(c => c.ExcludeFromSurface())))
                        {
                            isAnyRoadEdited = true;
                            break;
                        }
                    }
                }
            }

            // Contributors are processed before the remesh and constraint decisions below, and the
            // elapsed time is logged at Info level.
            Diagnostics.ExecuteAndLogTime(() => UpdateSurfaceContributors(surfaceContributors, affectedStringLines), "Update surface contributors", Logger, NLog.LogLevel.Info);

            if (modifiedSurfaces.Count > 0 || surfaceContributors.Count > 0)
            {
                // Candidates are the modified surfaces plus the caller's cached surfaces, minus
                // any surface removed by this operation.
                var candidateSurfaces = operationUnit.ModifiedEntities.OfType<Surface>().ToEntitySet();
                candidateSurfaces.AddRange(CallerQueryCache.Surfaces);
                candidateSurfaces.RemoveRange(operationUnit.RemovedEntities.OfType<Surface>());

                var contextSurface = (Context != null ? Context.Entity : null) as Surface;
                if (contextSurface != null)
                {
                    // The surface that is the operation's context is never remeshed or constrained
                    // here.
                    candidateSurfaces.Remove(contextSurface);
                }

                // Writable clones are taken so the mesh calculation can change entities that may
                // be read-only in the cache.
                var remeshSurfaces = candidateSurfaces.Where(s => RequiresRemesh(s, surfaceContributors)).Select(s => GetWritableClone(s)).ToEntitySet();
                // Surfaces that are not remeshable (immutable or strict meshes) are not remeshed after a
                // settings change; they still get the constraint pass below.
                remeshSurfaces.AddRange(modifiedSurfaces.Where(s => s.IsRemeshable()).Select(s => GetWritableClone(s)));

                // Remesh surfaces as required
                if (remeshSurfaces.Any())
                {
                    if (meshCalculation.Value != null)
                    {
                        // Remeshed surfaces leave the contour set and updatedMesh, then return to
                        // updatedMesh only if they ended up meshed.
                        updatedSurfacesContour.RemoveRange(remeshSurfaces);
                        remeshSurfaces.ForEach(s => updatedMesh.Remove(s));
                        meshCalculation.Value.Remesh(operationUnit, TransformationSetProvider, remeshSurfaces.Select(s => GetWritableClone(s)));
                        updatedMesh.AddRange(remeshSurfaces.Where(IsMeshed));
                    }
                    else
                    {
                        // Without a mesh calculation, remeshing is skipped and the surfaces stay
                        // as they are.
                        Logger.Info("Mesh calculation not available.");
                    }
                }

                // Only candidates not already remeshed get the constraint pass, which avoids
                // processing a surface twice.
                var constraintSurfaces = candidateSurfaces.Where(s => !remeshSurfaces.Contains(s) && RequiresConstraintUpdate(s, surfaceContributors)).Select(s => GetWritableClone(s)).ToEntitySet();
                // This also takes modified surfaces that were not remeshable and so were left out
                // of the remesh set.
                constraintSurfaces.AddRange(modifiedSurfaces.Where(s => !remeshSurfaces.Contains(s)));

                if (constraintSurfaces.Any())
                {
                    if (meshCalculation.Value != null)
                    {
                        updatedSurfacesContour.RemoveRange(constraintSurfaces);
                        meshCalculation.Value.ApplyConstraints(operationUnit, TransformationSetProvider, constraintSurfaces.Select(s => GetWritableClone(s)));
                        updatedMesh.AddRange(constraintSurfaces.Where(IsMeshed));
                    }
                    else
                    {
                        Logger.Info("Mesh calculation not available.");
                    }
                }
            }

            // Only surfaces still in the contour set reach here, meaning neither a remesh nor a
            // constraint pass took them.
            if (updatedSurfacesContour.Any())
            {
                IContourEngine updater = ServiceProvider.Current.GetExport<IContourEngine>().Value;
                if (updater != null)
                {
                    updater.ReContour(operationUnit, TransformationSetProvider, updatedSurfacesContour.Select(s => GetWritableClone(s)));
                }
            }

            if (updatedMesh.Any())
            {
                var queryCache = QueryCache;
                // Roads are the modified ones plus all cached roads that reference at least one
                // surface, and the set keeps each road only once.
                foreach (Road updatedRoad in new EntitySet<Road>(affectedRoads.Concat(queryCache.Roads).Where(r => r.Surfaces.Count > 0)))
                {
                    // Only the first updated surface the road references supplies the octree.
                    var targetSurface = updatedMesh.FirstOrDefault(s => updatedRoad.Surfaces.Contains(s.Id));
                    if (targetSurface == null)
                        continue;

                    var octree = QueryCache.TargetSurfaceOctrees[targetSurface];
                    // The road is cloned if read-only, rebuilt on the surface octree, stored back
                    // in the unit and recorded in affectedRoads so the final loop sees the new
                    // version.
                    var updatedRoadInner = updatedRoad.CloneIfReadOnly();
                    InfrastructureBuilder.ReAssignCrossSections(updatedRoadInner, updatedRoadInner.Centerline, updatedRoadInner.Centerline, octree, null);
                    InfrastructureBuilder.UpdateRoad(updatedRoadInner, octree);
                    operationUnit.Put(updatedRoadInner, true);
                    affectedRoads.AddOrUpdate(updatedRoadInner);
                    isAnyRoadEdited = true;
                }
            }

            // With no road edit there is nothing left to resurface.
            if (!isAnyRoadEdited)
                return;

            // The per-element remesh needs the mesh calculation, so the method stops here and logs
            // if it is not available.
            if (meshCalculation.Value == null)
            {
                Logger.Info("Mesh calculation not available.");
                return;
            }

            foreach (Road resurfaceRoad in affectedRoads)
            {
                Road existingRoad;
                existingRoads.TryGetValue(resurfaceRoad.Id, out existingRoad);

                // Elements excluded from their located-by surface are never resurfaced.
                foreach (var roadElement in resurfaceRoad.RoadElements.Where(r => !r.ExcludeLocatedByFromSurface()))
                {
                    // An element is affected if its road references a surface whose mesh changed,
                    // or if one of its components lies on a changed string line.
                    bool isAffected = resurfaceRoad.Surfaces.Any(id => updatedMesh.Any(s => s.Id == id));
                    if (!isAffected)
                    {
                        isAffected = roadElement.Components.Any(c => affectedStringLines.Contains(c.Feature as Alignment));
                    }

                    if (!isAffected)
                    {
                        // Otherwise its exclusion flags are compared with the pre-operation road
                        // element, when one exists.
                        var existingRoadElement = existingRoad != null ? existingRoad.RoadElement(roadElement) : null;
                        if (existingRoadElement != null)
                        {
                            isAffected = roadElement.ExcludeLocatedByFromSurface() != existingRoadElement.ExcludeLocatedByFromSurface() ||
                                !Sequence.Equals<bool>(roadElement.Components.Select(c => c.ExcludeFromSurface()), existingRoadElement.Components.Select(c => c.ExcludeFromSurface()));
                        }
                    }

                    if (!isAffected)
                        continue;

                    // The element's surface is looked up by id in the operation unit; elements
                    // whose surface is not there are skipped.
                    var refSurface = operationUnit.Get<Surface, string>(roadElement.Surface);
                    if (refSurface == null)
                        continue;

                    // The surface is remeshed for this road element and written back into the
                    // unit.
                    meshCalculation.Value.Remesh(operationUnit, TransformationSetProvider, resurfaceRoad, roadElement, refSurface);
                    operationUnit.Put(refSurface, true);
                }
            }
        }
    }
}
