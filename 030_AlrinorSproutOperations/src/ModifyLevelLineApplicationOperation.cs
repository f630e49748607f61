using System;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using NLog;
using Resources = Alrinor.Sprout.Operations.Properties.Resources;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// This operation is used when a <see cref="ILevelLineApplication"/> has been modified.
    /// 
    /// It renames the abstract points of the start point, the end point and the
    /// technical points targeted by the measurements of the setups.
    /// </summary>
    [Serializable]
    internal sealed class ModifyLevelLineApplicationOperation : GenericModifiedTypeOperation<ILevelLineApplication>
    {
        /// <summary>
        /// Create a new operation that can modify the provided modified type.
        /// </summary>
        /// <param name="modifiedType"> Aggregate of the old <see cref="ILevelLineApplication"/> state and the new one </param>
        /// <param name="context"> The context for this operaion. </param>
        public ModifyLevelLineApplicationOperation(ModifiedType modifiedType, OperationContext context)
            : base(modifiedType, context)
        {
            existingAveraged = new EntityDictionary<IAbstractPoint, TechnicalPoint>();
            existingAveragingContributors = new EntityDictionary<IAbstractPoint, EntitySet<TechnicalPoint>>();
            removeOldAbstractPoints = new EntitySet<IAbstractPoint>();
        }

        /// <summary>
        /// Restricts the modifications supported by this operation.
        /// </summary>
        /// <param name="modifiedProperty">Describes the property is being checked.</param>
        /// <returns>
        /// 	<c>true</c> if the modification described by <paramref name="modifiedProperty"/> is supported by this operation; 
        /// otherwise, <c>false</c>.
        /// </returns>
        internal override bool PermitModifiedPropertyOperation(ModifiedProperty modifiedProperty)
        {
            var metadata = TypeMetadataProvider.Instance;
            // Changes to a technical point's AbstractPoint or to an abstract point's PointId are
            // refused, because this operation performs those renames itself.
            if (metadata.GetProperty((ITechnicalPoint t) => t.AbstractPoint) == modifiedProperty.Property)
                return false;

            return metadata.GetProperty((IAbstractPoint a) => a.PointId) != modifiedProperty.Property;
        }

        /// <summary>
        /// Rename old abstract points and remove the abstract points that are no longer used.
        /// </summary>
        /// <param name="operationUnit">The <see cref="OperationUnit"/> object that represents the state managed by this operation.</param>
        protected override void Finalize(OperationUnit operationUnit)
        {
            TechnicalPoint oldTechnicalPoint;
            
            // Each averaged abstract point is finalized with its contributors and, if one was
            // recorded, the averaging technical point that already existed; otherwise null is
            // passed.
            if (existingAveragingContributors.Count > 0)
            {
                foreach (var existingAveragingContributor in existingAveragingContributors)
                {
                    ModifyTechnicalPointAbstractPointOperation.FinalizeRename(operationUnit, existingAveragingContributor.Key, 
                                                                              existingAveraged.TryGetValue(existingAveragingContributor.Key, out  oldTechnicalPoint) ? oldTechnicalPoint : null, 
                                                                              existingAveragingContributor.Value,
                                                                              null);
                }
            }

            if (removeOldAbstractPoints.Count > 0)
            {
                foreach (var abstractPoint in removeOldAbstractPoints)
                {
                    Logger.Info(() => string.Format(CultureInfo.InvariantCulture, Resources.Rank5CreatedFormat, abstractPoint));

                    // The entity is removed by type and Id from the operation unit only, after the
                    // rename finalization above.
                    operationUnit.Remove(typeof(AbstractPoint), abstractPoint.Id());
                }
            }
        }

        /// <summary>
        /// Find the old and the new abstract point and rename if required.
        /// </summary>
        /// <param name="operationUnit">The <see cref="OperationUnit"/> object that represents the state managed by this operation.</param>
        protected override void Prepare(OperationUnit operationUnit)
        {
            // The order is start point, then setup measurements, then end point. Where the same
            // point appears more than once, the first rename wins, because a later call finds
            // equal point ids and returns early.
            ITechnicalPoint oldTechnicalPoint = OldValue.StartPoint;
            ITechnicalPoint newTechnicalPoint = NewValue.StartPoint;

            // start point
            if (oldTechnicalPoint != null && newTechnicalPoint != null)
                Rename(operationUnit, oldTechnicalPoint, newTechnicalPoint);

            // detected changed measurements
            if (OldValue.LevelSetups != null && NewValue.LevelSetups != null)
            {
                // Setups are paired by position, and only when both lists have the same count. If
                // setups were added or removed, no measurement renames happen at all. For example,
                // old 3 setups and new 4 means every measurement is skipped.
                if (OldValue.LevelSetups.Count == NewValue.LevelSetups.Count)
                {
                    int i = 0;
                    foreach (var newLevelSetup in NewValue.LevelSetups)
                    {
                        var oldLevelSetup = OldValue.LevelSetups[i++];
                        if (oldLevelSetup == null || newLevelSetup == null)
                            continue;

                        // Measurements are also paired by index within a setup. A setup whose
                        // measurement count changed is skipped, while the other setups are still
                        // processed.
                        if (oldLevelSetup.Measurements.Count != newLevelSetup.Measurements.Count)
                            continue;

                        int j = 0;
                        foreach (var newMeasurement in newLevelSetup.Measurements)
                        {
                            oldTechnicalPoint = ((IMeasurement)oldLevelSetup.Measurements[j++]).TargetTechnicalPoint();
                            newTechnicalPoint = ((IMeasurement)newMeasurement).TargetTechnicalPoint();
                            if (oldTechnicalPoint != null && newTechnicalPoint != null)
                                Rename(operationUnit, oldTechnicalPoint, newTechnicalPoint);
                        }
                    }
                }
            }

            // end point
            oldTechnicalPoint = OldValue.EndPoint;
            newTechnicalPoint = NewValue.EndPoint;
            if (oldTechnicalPoint != null && newTechnicalPoint != null)
                Rename(operationUnit, oldTechnicalPoint, newTechnicalPoint);
        }

        /// <summary>
        /// Renames the abstract point behind newTechnicalPoint so that it follows
        /// oldTechnicalPoint's identity, and records any averaging and removal for Finalize. It
        /// does nothing when either point is null, when both already report the same point id, or
        /// when newTechnicalPoint is an entity that this unit already holds as modified.
        /// </summary>
        private void Rename(OperationUnit operationUnit, ITechnicalPoint oldTechnicalPoint,
                            ITechnicalPoint newTechnicalPoint)
        {
            bool mustCreateNewAbstractPoint;
            TechnicalPoint existingAveragingTechnicalPoint;
            EntitySet<TechnicalPoint> averagingContributors;
            EntitySet<TechnicalPoint> newAveragingContributors;

            if (oldTechnicalPoint == null || newTechnicalPoint == null)
                return;

            if (string.Equals(oldTechnicalPoint.PointId(), newTechnicalPoint.PointId()))
                return;

            // The lookup uses IsIdentical, not reference equality. A point that is already in
            // ModifiedEntities is left to the operation that modified it, so this one does not
            // rename it a second time.
            if (newTechnicalPoint is Entity &&
                operationUnit.ModifiedEntities.FirstOrDefault(e => e.IsIdentical(newTechnicalPoint)) != null)
                return;

            IAbstractPoint abstractPoint = newTechnicalPoint.AbstractPoint;

            // abstractPoint is passed by ref. It is written back to newTechnicalPoint only when
            // Rename returns true, but the averaging bookkeeping below keys on its value after the
            // call either way.
            if (ModifyTechnicalPointAbstractPointOperation.Rename(operationUnit, oldTechnicalPoint.IdNoThrow(),
                                                               oldTechnicalPoint.AbstractPoint,
                                                               ref abstractPoint,
                                                               out mustCreateNewAbstractPoint,
                                                               out existingAveragingTechnicalPoint, 
                                                               out averagingContributors,
                                                               out newAveragingContributors))
            {
                newTechnicalPoint.AbstractPoint = abstractPoint;
            }

            // The old abstract point is not removed here. It is queued and removed in Finalize,
            // after every rename in Prepare has run, so a later measurement that still refers to
            // it can still resolve it.
            if (mustCreateNewAbstractPoint)
                removeOldAbstractPoints.Add(oldTechnicalPoint.AbstractPoint);

            if (existingAveragingTechnicalPoint != null)
                existingAveraged.TryAdd(abstractPoint, existingAveragingTechnicalPoint);

            if (averagingContributors != null)
                existingAveragingContributors.GetOrAdd(abstractPoint, _ => averagingContributors).AddRange(averagingContributors);
        }

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// This working state is built during Prepare and read in Finalize. It is not serialized,
        /// so it only holds for one in-process run.
        /// </summary>
        [NonSerialized]
        private readonly EntityDictionary<IAbstractPoint, TechnicalPoint> existingAveraged;
        [NonSerialized]
        private readonly EntityDictionary<IAbstractPoint, EntitySet<TechnicalPoint>> existingAveragingContributors;
        [NonSerialized]
        private readonly EntitySet<IAbstractPoint> removeOldAbstractPoints;
    }
}
