using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Operations
{
    public sealed partial class OperationLiveUpdate
    {

        #region "Averaging"
        /// <summary>
        /// Recalculate averaged points when its averaging contributors have changed.
        /// </summary>
        /// <param name="averagingContributors">Dictionary&lt;PointId, IEnumerable&lt;TechnicalPoint&gt;&gt;</param>
        private void ReCalculateAveragedPoints(Dictionary<string, EntitySet<TechnicalPoint>> averagingContributors, Dictionary<string, EntitySet<TechnicalPoint>> removedAveragingContributors)
        {
            // Recursion guard: every call, including the recursive one at the end, spends one unit
            // of the shared budget, so a chain of change-state passes cannot run without limit.
            // Once the counter reaches zero the remaining changes are left unprocessed.
            if (--maxRecalculateAveragedPointsIterations <= 0)
            {
                return;
            }

            // The work set is the union of point IDs whose contributors were added or changed and
            // those whose contributors were removed. The second dictionary may be null, as it is
            // on the recursive call.
            HashSet<string> changeStateAveragedPointIds = new HashSet<string>(
                averagingContributors.Keys.Concat(
                    removedAveragingContributors?.Keys ?? Enumerable.Empty<string>()));

            // With no affected point IDs there is nothing to recalculate and no recursion is
            // started.
            if (changeStateAveragedPointIds.Count == 0) { return; }

            var renamedAveragedPoints = new EntityDictionary<IAbstractPoint, TechnicalPoint>();
            var renamedAveragingContributors = new EntitySet<TechnicalPoint>();
            // A contributor whose cached copy now carries a different point ID is being renamed.
            // Both the old and the new ID must be recalculated, so the new ID is added to the work
            // set.
            foreach (var contributor in averagingContributors.Values.SelectMany(group => group))
            {
                TechnicalPoint sameTechPoint = QueryCache.TechnicalPoints.Find(contributor.Id);
                if (sameTechPoint != null && !string.Equals(sameTechPoint.PointId(), contributor.PointId()))
                {
                    // Operation of point rename will be called independently
                    changeStateAveragedPointIds.Add(sameTechPoint.PointId());
                    renamedAveragingContributors.Add(contributor);
                    // Unset-role technical points sharing the renamed contributor's abstract point
                    // are recorded against that contributor; TryAdd keeps only the first
                    // contributor seen per abstract point.
                    var otherTechPointsWithSameAbsPoint = QueryCache.AbstractPointToTechnicalPoints[sameTechPoint.AbstractPoint].Where(tp => tp.PointRole == PointRole.Averaged);
                    foreach (var otherPoint in otherTechPointsWithSameAbsPoint)
                    {
                        renamedAveragedPoints.TryAdd(otherPoint.AbstractPoint, contributor);
                    }
                }
            }
            // The reference sets are built lazily because many runs never need them. Keys are
            // technical point IDs that are used by at least one setup or feature.
            FastLazy<StringIdSet> referencedBySetups = new FastLazy<StringIdSet>(() => new StringIdSet(new StringIdSet(QueryCache.TechnicalPointToSetup.Keys.Select(tp => tp.Id()))));
            FastLazy<StringIdSet> referencedByFeature = new FastLazy<StringIdSet>(() => new StringIdSet(new StringIdSet(QueryCache.TechnicalPointToFeature.Keys.Select(tp => tp.Id()))));
            // This holds IDs of points whose role is not Unset, meaning contributor points.
            // ToArray snapshots the cache before the IDs are projected, so later changes to the
            // unit do not alter it.
            var averagedPointCache = new Lazy<StringIdSet>(() => new StringIdSet(QueryCache.TechnicalPoints.Where(point => point.PointRole != PointRole.Averaged).ToArray().Select(point => point.Id)));
            var newOrModifiedPoints = new StringIdSet();
            var sameAveragePointIdGroup = new StringIdDictionary<List<TechnicalPoint>>();

            // Unset-role points already new or modified in this unit are collected first. Because
            // newOrModifiedPoints.Add returns false for duplicates, the unit's version wins over
            // the database copy of the same entity in the next loop.
            foreach (var point in operationUnit.NewOrModifiedEntities.OfType<TechnicalPoint>().Where(p => p.PointRole == PointRole.Averaged))
            {
                var pointId = point.PointId();
                if (changeStateAveragedPointIds.Contains(pointId) && newOrModifiedPoints.Add(point.Id))
                {
                    sameAveragePointIdGroup.Add(pointId, _ => new List<TechnicalPoint>(), point);
                }
            }

            // Database points for affected IDs are sorted in two ways. Measured ones become extra
            // contributors, and averaged ones join the same-ID group as candidates for the single
            // surviving averaged point.
            foreach (var point in QueryCache.TechnicalPoints.Where(DatabasePointPredicate))
            {
                var pointId = point.PointId();
                if (changeStateAveragedPointIds.Contains(pointId) && newOrModifiedPoints.Add(point.Id))
                {
                    if (point.IsMeasured())
                    {
                        averagingContributors.Add(pointId, _ => new EntitySet<TechnicalPoint>(), point);
                    }
                    else if(point.IsAveraged())
                    {
                        sameAveragePointIdGroup.Add(pointId, _ => new List<TechnicalPoint>(), point);
                    }
                }
            }

            var techPointsToRemove = new EntitySet<TechnicalPoint>();
            var techPointsWithUnknownReferences = new EntitySet<TechnicalPoint>();
            var operations = new List<KeyValuePair<DateTime, Operation>>();
            var historicalSetupsCounter = 0;
            var setupsToBeAdjusted = new List<Operation>();

            // Weights are used unless the settings disable them; the distance limits bound how far
            // contributors may lie apart. The evaluator may be null when no transformation set is
            // available.
            using (var averaging = new PointAveraging(TransformationSetProvider.Value?.MasterTransformationSetEvaluator
                , TPSSettings.AveragingLimitHorizontalDistance, TPSSettings.AveragingLimitVerticalDistance
                , !TPSSettings.AveragingUseWeights))
            {
                // Contributors in other coordinate systems are converted into the averaged point's
                // system before averaging.
                if (TransformationSetProvider != null) { averaging.CoordinateConversion = TransformToTargetCrs; }
                foreach (var pointId in changeStateAveragedPointIds)
                {
                    // True only when at least one averaged or unset point already exists under
                    // this ID. Only then do the existing-point update and deduplication branches
                    // apply.
                    bool samePointIdIsInCatalog = sameAveragePointIdGroup.TryGetValue(pointId, out List<TechnicalPoint> catalogTPs) && catalogTPs.Count > 0;
                    bool averagePositionCalculated = false;
                    if (averagingContributors.TryGetValue(pointId, out EntitySet<TechnicalPoint> contributors))
                    {
                        if (removedAveragingContributors != null && removedAveragingContributors.TryGetValue(pointId, out EntitySet<TechnicalPoint> removedContributors))
                        {
                            // Removed contributors are taken out of the same set instance held in
                            // the dictionary, so the later flag pass sees only the survivors.
                            contributors.RemoveRange(removedContributors);
                        }

                        // An averaged-role entry is preferred as the survivor, falling back to the
                        // first catalog point. Every other catalog point with this ID is merged
                        // into it below.
                        TechnicalPoint existingAveragedPoint = samePointIdIsInCatalog ? catalogTPs.FirstOrDefault(tp => tp.PointId() == pointId && tp.IsAveraged()) ?? catalogTPs.First() : null;
                        // With one contributor and an existing point, averaging still runs if that
                        // point is known as a role-bearing point. Otherwise at least two
                        // contributors are required; for example, 1 contributor and no catalog
                        // point gives false.
                        bool pointHasMultiRoles = samePointIdIsInCatalog && contributors.Count == 1 ? averagedPointCache.Value.Contains(existingAveragedPoint.Id) : contributors.Count > 1;

                        // Contributor flags are captured before averaging, which sets averaging
                        // flags on the contributors. The later loop compares this snapshot against
                        // the current flags to decide which contributors need a writable
                        // change-state copy.
                        Dictionary<string, TechnicalPointFlags> contributorPointFlags = contributors.ToDictionary(c => c.Id, c => c.PointFlags);

                        if (pointHasMultiRoles)
                        {
                            averagePositionCalculated = averaging.CalculateAveragePosition(contributors,
                                out IPosition averagedPointPosition, out DateTime averagedPointDateTime,
                                out IDataSource averagedPointDataSource, out TechnicalPointFlags averagedPointFlags,
                                out IList<IAveragePoint> transformedContributorPositions);
                            if (averagePositionCalculated)
                            {
                                // Adjust contributors' points
                                transformedContributorPositions.ForEach(p => p.TechnicalPoint.PointFlags |= averagedPointFlags & TechnicalPointFlags.AveragingLimitExceeded);

                                if (samePointIdIsInCatalog)
                                {
                                    // Under C# precedence this reads as (not removed AND position
                                    // changed) OR averaging flags differ. A flag difference
                                    // therefore forces a modify even for a removed point.
                                    if (!operationUnit.IsRemovedEntity(existingAveragedPoint)
                                        && HasPositionChanged(TransformationSetProvider, existingAveragedPoint.DataSource, existingAveragedPoint.Position,
                                                                                averagedPointDataSource, averagedPointPosition)
                                        || (existingAveragedPoint.PointFlags & TechnicalPointFlags.AveragingLimitExceeded) != (averagedPointFlags & TechnicalPointFlags.AveragingLimitExceeded))
                                    {
                                        var clone = GetOrCreateClone(existingAveragedPoint);      // The instance could be reused in the same universe

                                        clone.DataSource = averagedPointDataSource;
                                        clone.Position = averagedPointPosition;
                                        clone.DateTime = averagedPointDateTime;
                                        // Only the averaging bits are replaced; other flags on the
                                        // averaged point are kept.
                                        clone.PointFlags &= ~TechnicalPointFlags.AveragingLimitExceeded;
                                        clone.PointFlags |= averagedPointFlags;

                                        Logger.Debug(() => {
                                            var diffAveragedPoint = DomainObject.FormatDifferences(existingAveragedPoint, clone);
                                            return $"Recalculate averaged point: {pointId}, with contributors: {string.Join(", ", contributors.Select(c => c.PointId()))}, diff: {diffAveragedPoint}";
                                        });
                                        var modifyAveragedPoint = Operation.Factory.NewModifyOperation(existingAveragedPoint, clone);
                                        if (modifyAveragedPoint != null)
                                        {
                                            modifyAveragedPoint.SuppressFeedback = true;
                                            // Each modify is keyed by its timestamp so the
                                            // operations can be applied in chronological order
                                            // later.
                                            operations.Add(new KeyValuePair<DateTime, Operation>(clone.DateTime, modifyAveragedPoint));
                                            // A modified point used by a setup counts as a
                                            // historical change, which triggers another
                                            // recalculation pass.
                                            if (referencedBySetups.Value.Contains(clone.Id))
                                            {
                                                ++historicalSetupsCounter;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    var abstractPoint = contributors.First().AbstractPoint;
                                    // If the contributor's abstract point was removed in this
                                    // unit, its replacement with the same ID is taken from the new
                                    // or modified entities. First throws if no such replacement
                                    // exists.
                                    if (operationUnit.IsRemovedEntity(abstractPoint))
                                    {
                                        abstractPoint = operationUnit.NewOrModifiedEntities.OfType<AbstractPoint>().First(abstractPoint.IsIdentical);
                                    }
                                    Logger.Debug(() => {
                                        return $"Create new averaged point as non-contributors: {pointId}, with contributors: {string.Join(", ", contributors.Select(c => c.PointId()))}";
                                    });
                                    existingAveragedPoint = new TechnicalPoint
                                    {
                                        PointRole = PointRole.Averaged,
                                        DataSource = averagedPointDataSource,
                                        AbstractPoint = abstractPoint,
                                        Position = averagedPointPosition,
                                        DateTime = averagedPointDateTime,
                                        PointFlags = averagedPointFlags
                                    };
                                    operationUnit.Put(existingAveragedPoint, false);

                                    // No averaging flags means an update-style result. Variant
                                    // setups that referenced a contributor directly are then
                                    // redirected to the new averaged point.
#if VARIANT_SETUP_MODEL
                                    if ((averagedPointFlags & TechnicalPointFlags.AveragingLimitExceeded) == 0)
                                    {   // Handling of "Update" contributors
                                        var setupEntities = operationUnit.NewOrModifiedEntities.OfType<SetupEntity>().ToList();
                                        var measurementEntities = operationUnit.NewOrModifiedEntities.OfType<MeasurementEntity>().ToList();
                                        var techPointsInGroup = contributors.ToArray();
                                        for (int i = 0; i < techPointsInGroup.Length; i++)
                                        {
                                            var variantSetupIdsBeingModified = setupEntities.Where(s => s.IsVariantSetup()).Concat(
                                                measurementEntities.Where(m => m.HasModifier).Select(m => (SetupEntity)m.MeasurementSetup)).Concat(
                                                measurementEntities.Where(m => m.HasConfigurationChange).Select(m => (SetupEntity)m.GetInstrumentSetupOfLocationAfterApply())
                                                ).ToEntitySet();
                                            var variantSetups = variantSetupIdsBeingModified.Concat(
                                                                        QueryCache.TechnicalPointToSetup[techPointsInGroup[i]].Where(s => s.IsVariantSetup())
                                                                        ).ToEntitySet();
                                            // Only variant setups whose persisted technical point
                                            // is not this contributor are treated as artificial
                                            // and considered for redirection.
                                            var artificialVariantSetups = variantSetups.Where(s => !s.HasPersistent<TechnicalPoint>(techPointsInGroup[i])).ToEntitySet();
                                            // Change references to contributed technical point, only when all other technical points in the group are independent from variant setup and its measurements
                                            foreach (var s in artificialVariantSetups)
                                            {
                                                var allOtherPointsAreIndepenedent = true;
                                                for (int j = 0; j < techPointsInGroup.Length && allOtherPointsAreIndepenedent; j++)
                                                {
                                                    if (j == i) { continue; }
                                                    allOtherPointsAreIndepenedent = QueryCache.IsTechnicalPointIndependentFromSetup(techPointsInGroup[j], s, measurementEntities);
                                                }
                                                if (allOtherPointsAreIndepenedent)
                                                {
                                                    var clone = s.Clone();   // clone => unit.Put
                                                    // The redirect applies only when the clone still
                                                    // points at the same technical point as the original
                                                    // setup.
                                                    if (s.TechnicalPoint.IsIdentical(clone.TechnicalPoint))
                                                    {
                                                        clone.TechnicalPoint = existingAveragedPoint;
                                                        var modifyVariantSetup = Operation.Factory.NewModifyOperation(s, clone);
                                                        if (modifyVariantSetup != null)
                                                        {
                                                            modifyVariantSetup.SuppressFeedback = true;
                                                            setupsToBeAdjusted.Add(modifyVariantSetup);
                                                            Logger.Info(() => {
                                                                var diffVariantSetup = DomainObject.FormatDifferences(s, clone);
                                                                return $"Modify variant setup: {s}, diff: {diffVariantSetup}";
                                                            });
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
#endif
                                }
                            }
                            else
                            {
                                if (samePointIdIsInCatalog)
                                {   // Known averaged TPs are change state contribtutors for averaged points

                                    var clone = GetOrCreateClone(existingAveragedPoint);      // The instance could be reused in the same universe
                                    // When averaging fails, the existing point's coordinates are
                                    // cleared to NaN and its quality removed, rather than leaving
                                    // a stale average.
                                    clone.Position.Z = clone.Position.Undulation = clone.Position.Y = clone.Position.X = double.NaN;
                                    clone.Position.Quality = null;
                                    clone.PointFlags &= ~TechnicalPointFlags.AveragingLimitExceeded;

                                    var modifyAveragedPoint = Operation.Factory.NewModifyOperation(operationUnit, clone);
                                    if (modifyAveragedPoint != null)
                                    {
                                        modifyAveragedPoint.SuppressFeedback = true;
                                        operations.Add(new KeyValuePair<DateTime, Operation>(clone.DateTime, modifyAveragedPoint));
                                        if (referencedBySetups.Value.Contains(clone.Id))
                                        {
                                            ++historicalSetupsCounter;
                                        }
                                    }
                                }

                                Logger.Warn(() => {
                                        return $"Cannot calculate average position of contributors: {pointId}, with contributors: {string.Join(", ", contributors.Select(c => c.PointId()))}";
                                });
                            }
                        }

                        if (samePointIdIsInCatalog)
                        {
                            // Duplicate catalog points with this ID are merged. Setups and
                            // features that reference them are redirected to the survivor, and
                            // then the duplicates are removed.
                            foreach (TechnicalPoint averagedPoint in catalogTPs.Where(tp => tp != existingAveragedPoint))
                            {
                                if (referencedBySetups.Value.Contains(averagedPoint.Id))
                                {
                                    foreach (SetupEntity s in QueryCache.TechnicalPointToSetup[averagedPoint])
                                    {
                                        var clone = s.Clone();   // clone => unit.Put
                                        clone.TechnicalPoint = existingAveragedPoint;
                                        if (clone is ITPSInstrumentSetup instrumentSetup)
                                        {   // load station setup points
                                            // Constructing and calculating the station setup loads
                                            // its setup points on the clone before the modify
                                            // operation is created.
                                            StationSetup stationSetup = new StationSetup(TransformationSetProvider, instrumentSetup);
                                            stationSetup.TryCalculate();
                                        }
                                        var modifyVariantSetup = Operation.Factory.NewModifyOperation(s, clone);
                                        if (modifyVariantSetup != null)
                                        {
                                            modifyVariantSetup.SuppressFeedback = true;
                                            setupsToBeAdjusted.Add(modifyVariantSetup);
                                            Logger.Info(() => {
                                                var diffVariantSetup = DomainObject.FormatDifferences(s, clone);
                                                return $"Modify variant setup: {s}, diff: {diffVariantSetup}";
                                        });
                                        }
                                    }
                                }
                                if (referencedByFeature.Value.Contains(averagedPoint.Id))
                                {
                                    foreach (FeatureEntity f in QueryCache.TechnicalPointToFeature[averagedPoint])
                                    {
                                        var visitor = new PointReplacingVisitor(averagedPoint, existingAveragedPoint);
                                        var writableFeature = GetWritableClone(f);
                                        IShape replacedShape = visitor.Visit(writableFeature.Shape);
                                        // The shape is replaced only when the visitor actually
                                        // substituted the point; a modify operation is still
                                        // created either way.
                                        if (visitor.CountReplacements > 0)
                                        {
                                            writableFeature.Shape = replacedShape;
                                        }
                                        var modifyXFeature = Operation.Factory.NewModifyOperation(operationUnit, writableFeature);
                                        if(modifyXFeature != null)
                                        {
                                            modifyXFeature.SuppressFeedback = true;
                                            setupsToBeAdjusted.Add(modifyXFeature);
                                            Logger.Info(() => {
                                                return $"Replace point in the shape of {f}";
                                            });
                                        }
                                    }
                                }

                                operationUnit.Remove(averagedPoint);
                            }
                        }

                        // Set change state of contributors
                        foreach (TechnicalPoint contributor in contributors)
                        {
                            // Only contributors whose averaging flags changed since the snapshot
                            // and which are not removed get a writable copy put back into the
                            // unit.
                            if (contributorPointFlags.TryGetValue(contributor.Id, out TechnicalPointFlags newFlags) && (newFlags & TechnicalPointFlags.AveragingLimitExceeded) != (contributor.PointFlags & TechnicalPointFlags.AveragingLimitExceeded) && !operationUnit.IsRemovedEntity(contributor))
                            {
                                var changeStateContributor = GetWritableClone(contributor);
                                // Read before the clearing below: for a writable contributor the clone is the same instance.
                                var averagingFlags = contributor.PointFlags & TechnicalPointFlags.AveragingLimitExceeded;
                                changeStateContributor.PointFlags &= ~TechnicalPointFlags.AveragingLimitExceeded;
                                changeStateContributor.PointFlags |= averagingFlags;
                                operationUnit.Put(changeStateContributor, true);
                            }
                        }
                    }

                    // Without a computed average, catalog points are sorted three ways. Non-role
                    // points are deleted; role points used by setups and left with no contributors
                    // become independent points; all others are left as they are.
                    if (!averagePositionCalculated && samePointIdIsInCatalog)
                    {   // Because of Redo, manipulate the operation unit with the original transaction assumption
                        foreach (TechnicalPoint btp in catalogTPs)
                        {
                            if (!averagedPointCache.Value.Contains(btp.Id))
                            {   // known independent new point => can be removed safely
                                Logger.Debug(() => $"Delete independent new point: {btp}");
                                techPointsToRemove.Add(btp);
                            }
                            else if (!(contributors?.Count > 0) && referencedBySetups.Value.Contains(btp.Id))
                            {   // known averaged point => convert orphan averaged points to independent points
                                Logger.Debug(() => $"Convert orphan averaged public point: {btp}, to independent point");
                                techPointsWithUnknownReferences.Add(btp);
                            }
                            else
                            {
                                Logger.Debug(() => $"Do nothing to: {btp}");
                            }
                        }
                    }
                }
            }

            var changesHaveBeenApplied = false;
            if (operations.Count > 0)
            {
                // Point modifications are embedded ordered by timestamp; OrderBy is stable, so
                // equal timestamps keep their insertion order.
                operation.Embed(operationUnit, Operation.Factory.NewSingleOrCompositeOperation(operations.OrderBy(p => p.Key).Select(p => p.Value)));
                changesHaveBeenApplied = historicalSetupsCounter > 0;
            }
            if (techPointsToRemove.Count > 0)
            {
                foreach (TechnicalPoint p in techPointsToRemove)
                {
                    operationUnit.Remove(p);
                }
            }
            // Setup and feature redirects are embedded after the point modifications, so they
            // refer to the already updated survivors.
            if (techPointsWithUnknownReferences.Count > 0 || setupsToBeAdjusted.Count > 0)
            {
                if (techPointsWithUnknownReferences.Count > 0)
                {   // These technical points are referenced by setup or feature in database. 
                    // We just make them as normal point and don't touch their references.
                    DeleteTechnicalPointOperation.Delete(operationUnit, techPointsWithUnknownReferences, tp => tp.PointRole != PointRole.Averaged, null, false);
                }

                if (setupsToBeAdjusted.Count > 0)
                {
                    // Embed operations, which are related to variant setup
                    operation.Embed(operationUnit, Operation.Factory.NewSingleOrCompositeOperation(setupsToBeAdjusted));
                    changesHaveBeenApplied = true;
                }
            }
            // The changes may alter contributor sets again, so contributors are re-queried and the
            // method recurses, bounded by the iteration budget, until a pass applies nothing
            // further.
            if (changesHaveBeenApplied)
            {
                var averagingContributorsAfterChangeState = QueryAveragingContributors();
                ReCalculateAveragedPoints(averagingContributorsAfterChangeState, null);
            }
        }
        #endregion
    }
}
