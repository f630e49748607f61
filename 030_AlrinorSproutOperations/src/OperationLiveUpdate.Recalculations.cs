/*
 * Recalculates derived data in the pending operation before it is saved: cogo applications against
 * modified technical points, stereo-pair intersections, missing TPS target heights, arc dimension
 * kinds, and the inputs for averaged GNSS chains and averaged points. Most of the methods read the
 * cached model through QueryCache and write their results into this.operationUnit, which means
 * they see its new, modified and removed entities. Cogo applications are handled in time order,
 * and each calculated result goes back into the shared modified-point dictionary. The image point
 * pass instead builds separate modify operations and embeds them into this.operation.
 */
namespace Alrinor.Sprout.Operations
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geomatics.Contracts.Imaging;
    using Alrinor.Sprout.Geomatics.Imaging;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;

    #endregion

    /// <summary>
    /// This class is responsible for applying operations in the workspace before they are saved to the DOM.
    /// </summary>
    public sealed partial class OperationLiveUpdate
    {
        /// <summary>
        /// Calculation always runs first and its result alone decides; because &amp;&amp; binds
        /// tighter than ||, an application listed in forceUpdate is written only when calculation
        /// returns false, and a null forceUpdate forces nothing.
        /// </summary>
        private void ReCalculateCogoApplications(IEnumerable<ICogoApplication> cogoApplications, StringIdSet forceUpdate, EntityDictionary<TechnicalPoint> modifiedTechnicalPoints)
        {
            var cogoCalculation = new CogoCalculation();
            // Ordering by DateTime lets points computed by an earlier application reach later
            // ones, because the results are added to modifiedTechnicalPoints before the next
            // application is processed.
            foreach (var cogoApplication in cogoApplications.OrderBy(x => x.DateTime))
            {
                // Replace the points in the cogo application with the modified one
                foreach (var point in DomainObject.FlattenDomainObject<TechnicalPoint>(new IdentitySet<IMetadataProvider>(), true, false, cogoApplication, null))
                {
                    // The reference check skips points that already hold the modified instance, so
                    // SetValue only runs when a different object must be swapped in.
                    if (modifiedTechnicalPoints.TryGetValue(point.Value.Id, out var technicalPoint)
                        && !ReferenceEquals(point.Value, technicalPoint))
                    {
                        point.SetValue(technicalPoint);
                    }
                }

                // Replace the points in any entered curve
                if (cogoApplication.Parameter is CogoCurveCalculationParameter { Curve: { } curve } curveParameter)
                {
                    // The visitor returns a curve whose points are replaced from the same
                    // dictionary; its replacement count tells whether anything changed.
                    var visitor = new PointReplacingVisitor(modifiedTechnicalPoints);
                    var visitedCurve = visitor.Visit(curve);

                    if (visitor.CountReplacements > 0)
                    {
                        // The parameter's curve is replaced only when at least one point was
                        // substituted, so an unchanged curve keeps its original instance.
                        curveParameter.Curve = visitedCurve;
                    }
                }

                // Recalculate the application
                if (cogoCalculation.TryCalculate(this.TransformationSetProvider.Value, cogoApplication)
                    || forceUpdate != null
                    && forceUpdate.Contains(cogoApplication.Id()))
                {
                    // Add the updated application to the operation
                    this.operationUnit.Put(cogoApplication.Entity(), true);

                    // Add the updated results and parameters to the operation
                    var newTechnicalPoints = cogoApplication.Results.OfType<ICogoPointResult>()
                        .Select(x => x.TechnicalPoint)
                        .OfType<TechnicalPoint>();
                    // AddOrUpdate overwrites any earlier entry with the same Id, so later
                    // applications and callers see the newly calculated point.
                    foreach (var technicalPoint in newTechnicalPoints)
                    {
                        modifiedTechnicalPoints.AddOrUpdate(technicalPoint.Id, technicalPoint);
                    }
                }
            }
        }

        private void ReCalculateImagePoints(IEnumerable<ImageGroup> imageGroups)
        {
            // Only groups with a stereo pair application take part; each is swapped for a writable
            // clone and keyed by that clone, so the pairs processed are the clone's pairs.
            this.ReCalculateImagePoints(
                imageGroups
                    .Where(x => x.StereoPairApplication != null)
                    .Select(this.GetWritableClone<ImageGroup>)
                    .Select(x => new Grouping<IImageGroup, IStereoPair>(x, x.StereoPairApplication.StereoPairs)));
        }

        /// <summary>
        /// Each stereo pair gets a cloned technical point, and the point is recalculated by forward
        /// intersection or as a remote point. A modify operation from the old point to the clone is
        /// kept only when the outcome differs from what was stored. All kept operations are
        /// embedded as one unit.
        /// </summary>
        private void ReCalculateImagePoints(IEnumerable<Grouping<IImageGroup, IStereoPair>> stereoPairGroupings)
        {
            var residual = 0d;

            if (stereoPairGroupings == null)
            {
                return;
            }

            // Both calculators are created only on first use and are disposed in the finally
            // block, even if an exception ends the loop.
            var operations = new List<Operation>();
            var forwardIntersection = new Lazy<ForwardIntersection>(this.CreateForwardIntersection);
            var remotePointCalculator = new Lazy<RemotePoint>(this.CreateRemotePoint);

            try
            {
                // Technical points cannot be tracked by an operation. We must make a new operation each time we synchronize the points.
                foreach (var stereoPairGrouping in stereoPairGroupings)
                {
                    foreach (var stereoPair in stereoPairGrouping)
                    {
                        // The old reference is kept so that its position can be compared with the
                        // new one and used as the source of the modify operation.
                        var oldTechnicalPoint = stereoPair.TechnicalPoint;

                        // we need to clone the synched points, since the operation modifies the underlaying point, but the undo history also expects to have all original objects
                        stereoPair.TechnicalPoint = stereoPair.TechnicalPoint.Clone<ITechnicalPoint>();

                        ForwardIntersectionResult result;

                        if (oldTechnicalPoint.IsRemotePoint())
                        {
                            // The image group is set before every remote calculation, because
                            // pairs from different groupings share one calculator instance.
                            remotePointCalculator.Value.SetImageGroup(stereoPairGrouping.Key, this.QueryCache);
                            result = remotePointCalculator.Value.TryCalculate(stereoPair, out residual);
                        }
                        else
                        {
                            result = forwardIntersection.Value.TryCalculate(stereoPair, out residual);
                        }

                        // A change is recorded in two cases: a successful result when the old
                        // point had no XYZ or its position moved, or a failed result when the old
                        // point had XYZ. For example, a failure on a point without XYZ produces no
                        // operation.
                        if (result == ForwardIntersectionResult.Success && (!oldTechnicalPoint.Position.HasXYZ() || HasPositionChanged(this.TransformationSetProvider, oldTechnicalPoint, stereoPair.TechnicalPoint))
                        || result != ForwardIntersectionResult.Success && oldTechnicalPoint.Position.HasXYZ())
                        {
                            var editOperation = Operation.Factory.NewModifyOperation((Entity)oldTechnicalPoint, (Entity)stereoPair.TechnicalPoint);
                            if (editOperation != null)
                            {
                                // Feedback is suppressed on each modify operation before it is
                                // added to the combined operation.
                                editOperation.SuppressFeedback = true;
                                operations.Add(editOperation);
                            }
                        }
                    }
                }
            }
            finally
            {
                // To avoid creating the instances on the UI-thread we changed it to be lazy and only run these disposes if we created the instances
                if (forwardIntersection.IsValueCreated)
                {
                    forwardIntersection.Value.Dispose();
                }

                if (remotePointCalculator.IsValueCreated)
                {
                    remotePointCalculator.Value.Dispose();
                }
            }

            // When there are no operations, nothing is embedded; one operation or a composite of
            // several is embedded into this.operation together with the operation unit.
            if (operations.Count > 0)
            {
                var fiOperation = Operation.Factory.NewSingleOrCompositeOperation(operations);
                if (fiOperation != null)
                {
                    this.operation.Embed(this.operationUnit, fiOperation);
                }
            }
        }

        /// <summary>
        /// Only points whose Z is null are filled in; when there are none, the method returns
        /// before any setup or measurement lookup.
        /// </summary>
        private void ReCalculateTPSTargetHeights(IEnumerable<TechnicalPoint> technicalPoints)
        {
            var queryCache = this.QueryCache;

            var technicalPoints2 = technicalPoints.Where(x => x.Position.Z == null).ToList();
            if (technicalPoints2.Count == 0)
            {
                return;
            }

            // Fetch our current instrument setups, updating the original ones with the modified ones
            var instrumentSetups = queryCache.TPSInstrumentSetups.Where(x => !this.operationUnit.IsRemovedEntity(x)).ToEntityDictionary();
            // Setups modified in the operation replace the cached ones with the same Id, and
            // setups removed in the operation are left out of both sources.
            foreach (var operationSetup in this.operationUnit.ModifiedEntities.OfType<TPSInstrumentSetup>().Where(x => !this.operationUnit.IsRemovedEntity(x)))
            {
                instrumentSetups.AddOrUpdate(operationSetup.Id, operationSetup);
            }

            // If we don't have any ins setups then don't continue
            if (instrumentSetups.Count == 0)
            {
                return;
            }

            // Fetch our technical point to measurement lookup
            var technicalToMeasurement = queryCache.TechnicalPointToMeasurement;

            IPosition position = null;

            // Update the heights for any points changed in the operation or points vertices results changed in the operation
            foreach (var point in technicalPoints2)
            {
                // Points without any measurement in the lookup keep their null Z.
                if (!technicalToMeasurement.TryGetValue(point, out var entities))
                {
                    continue;
                }

                foreach (var measurement in entities.OfType<TPSMeasurement>())
                {
                    // The pattern match takes the setup's Id, and TryGetValue then replaces source
                    // with the current version from instrumentSetups, so the target is calculated
                    // from the modified setup position.
                    if (measurement.Source is TPSInstrumentSetup { Id: var setupId } source
                        && instrumentSetups.TryGetValue(setupId, out source!)
                        && measurement.CalculateTargetPosition(
                               source.Position(),
                               out position)
                        && !double.IsNaN(position.Z))
                    {
                        // Every qualifying measurement writes Z, so when a point has several, the
                        // last one in the loop wins.
                        point.Position.Z = position.Z;
                        // The dimension is recalculated from the coordinates now that Z is set.
                        point.Position.Dimension = point.Position.DimensionFromCoordinates();
                    }
                }
            }
        }

        /// <summary>
        /// Corrections that no measurement in the operation unit links to are removed. When
        /// measurements were removed, traverse applications that IsEmptyTraverse reports as empty
        /// are removed as well.
        /// </summary>
        private void RemoveUnreferencedObjects()
        {
            if (this.operationUnit.NewEntities.Any(x => x is TPSTraverseApplication or TPSMeasurement))
            {
                var entities = this.operationUnit.Get<Entity>(typeof(TPSCorrection), typeof(TPSMeasurement));

                // Comparison is by entity Id, so the removal below matches corrections by Id and
                // not by reference.
                var observations = entities.OfType<TPSCorrection>().ToHashSet(EntityIdComparer<TPSCorrection>.Instance);

                // Remove all observations that still have a measurement link
                observations.RemoveRange(entities.OfType<TPSMeasurement>().Select(x => x.Correction)
                    .OfType<TPSCorrection>());

                // Remove all observations without a link
                observations.ForEach(this.operationUnit.Remove);
            }

            // Traverse cleanup runs only when the operation removed at least one TPS measurement.
            if (this.operationUnit.RemovedEntities.Any(x => x is TPSMeasurement))
            {
                this.operationUnit.Get<TPSTraverseApplication>()
                    .Where(this.IsEmptyTraverse)
                    .ForEach(this.operationUnit.Remove);
            }
        }

        /// <summary>
        /// Constructed arcs in curve or polygon shapes take the project's arc dimension kind. The
        /// writable clone is made before any check, but it is put into the operation unit only when
        /// an arc actually changed.
        /// </summary>
        private void UpdateArcDimensionKind(IEnumerable<FeatureEntity> featureEntities)
        {
            if (featureEntities == null)
            {
                return;
            }

            var dimension = this.ProjectSettings.ArcDimensionKind;

            foreach (var featureEntity in featureEntities)
            {
                FeatureEntity clone = null;
                IEnumerable<ArcBase>? arcs = null;

                if (featureEntity.Shape is ICurve)
                {
                    clone = this.GetWritableClone(featureEntity);
                    // Decompose splits the curve into its segments; only arc segments are
                    // adjusted.
                    arcs = ((ICurve)clone.Shape).Decompose().OfType<ArcBase>();
                }
                else if (featureEntity.Shape is Polygon)
                {
                    clone = this.GetWritableClone(featureEntity);
                    var polygon = (Polygon)clone.Shape;

                    // Outer and inner boundaries are both searched, so arcs in holes are updated
                    // as well.
                    arcs = polygon.OuterBoundaries.Concat(polygon.InnerBoundaries)
                        .SelectMany(x => x.Decompose()).OfType<ArcBase>();
                }

                if (arcs != null)
                {
                    var hasChanged = false;
                    foreach (var arc in arcs)
                    {
                        // We only change constructed arcs
                        if (arc.Dimension != dimension && arc.Dimension is DimensionKind.XY or DimensionKind.XYZ)
                        {
                            arc.Dimension = dimension;
                            hasChanged = true;
                        }
                    }

                    if (hasChanged)
                    {
                        this.operationUnit.Put(clone, true);
                    }
                }
            }
        }

        /// <summary>
        /// Any chain that is new, modified or removed marks its track. Every remaining chain on
        /// those tracks, taken from the operation and from the cache, is recalculated; removed
        /// chains are excluded.
        /// </summary>
        private void UpdateAveragedChains()
        {
            var removedChains = this.operationUnit.RemovedEntities.OfType<GNSSChain>().ToEntitySet();
            var tracks = this.operationUnit.NewOrModifiedEntities.OfType<GNSSChain>().Concat(removedChains).Select(x => x.Track).ToEntitySet();

            this.ReCalculateAveragedGNSSChains(
                this.operationUnit.NewOrModifiedEntities.OfType<GNSSChain>()
                    .Concat(this.QueryCache.GNSSChains)
                    .Where(x => tracks.Contains(x.Track) && !removedChains.Contains(x)));
        }

        private void UpdateAveragedPoints()
        {
            var removed = new StringIdDictionary<EntitySet<TechnicalPoint>>();
            // Removed technical points are grouped by their point id; both null and empty ids are
            // skipped.
            foreach (var p in this.operationUnit.RemovedEntities.OfType<TechnicalPoint>().Where(x => x.PointId() != null))
            {
                var name = p.PointId();
                if (!string.IsNullOrEmpty(name))
                {
                    // The static factory creates the set the first time a name appears, and later
                    // points with that name are added to the same set.
                    removed.Add(name, static _ => new EntitySet<TechnicalPoint>(), p);
                }
            }

            this.ReCalculateAveragedPoints(this.QueryAveragingContributors(), removed);
        }
    }
}
