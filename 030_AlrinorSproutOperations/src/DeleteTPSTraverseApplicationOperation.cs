/*
 * Deletes a total-station traverse application and undoes what it applied to the rest of the
 * model. The static Prepare queues the application and any matching adjustment result, then walks
 * each non-null traverse setup. For each one it repoints observations that targeted the adjusted
 * point, and queues reduced backsight and foresight measurements that no other application uses,
 * re-enabling their disabled members. It then restores the setup's instrument setup and queues the
 * adjusted point for deletion. The instance Prepare registers query types before calling it, and
 * Finalize recalculates the instrument setups modified outside the traverse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Cache;
namespace Alrinor.Sprout.Operations
{
    [System.Serializable]
    internal sealed class DeleteTPSTraverseApplicationOperation : DeleteOperation<TPSTraverseApplication> {
        internal DeleteTPSTraverseApplicationOperation(DeleteContext deleteContext) : base(deleteContext) {
        }
        internal static void Prepare(DeleteContext operationContext, OperationUnit operationUnit, QueryCache queryCache, ITPSTraverseApplication traverseApplication) {
            // Returning early when the application is already in the context avoids repeat work
            // when several deletions reach it, and keeps it queued only once.
            if (operationContext.Contains(traverseApplication)) { return; }

            operationContext.PushBack(traverseApplication.Entity());

            // The lookup runs only for a non-empty Result reference. The adjustment result
            // identical to it is deleted along with the application, and if none is found nothing
            // is added.
            if (traverseApplication.AdjustedTraverseResult != null && !string.IsNullOrEmpty(traverseApplication.AdjustedTraverseResult.Result)) {
                var adjustmentResult = operationUnit
                    .Get<AdjustmentResult>()
                    .FirstOrDefault(r => r.IsIdentical(traverseApplication.AdjustedTraverseResult.Result));

                if (adjustmentResult != null) {
                    operationContext.PushBack(adjustmentResult);
                }
            }

            var setups = traverseApplication.TraverseSetups;
            if (setups == null) { return; }

            foreach (var setup in setups.WhereNotNull()) {
                var traverseSetupResult = (ITPSTraverseSetupResult)setup.Result;

                // When the setup recorded a StationPosition, a writable clone of the source point
                // takes that position, so later restores use it. Otherwise the original source is
                // used as is and may be null.
                ITechnicalPoint stationSource = setup.StationSource;
                if (setup.StationPosition != null) {
                    stationSource = operationUnit.GetWritableClone<ITechnicalPoint>(setup.StationSource);
                    stationSource.Position = setup.StationPosition;
                }

                if (traverseSetupResult?.AdjustedPoint != null) {
                    // The query cache maps a target point to the setup observations aiming at it.
                    // This finds the instrument setups that sighted the adjusted point so their
                    // observations can be repointed.
                    var setupObservations = ((IDictionary<ITechnicalPoint, ISet<TPSSetupObservation>>)queryCache.TargetSourceTechnicalPointToSetupObservation)[(ITechnicalPoint)traverseSetupResult.AdjustedPoint];

                    setupObservations
                        .Select(so => (ISetup)so.Measurement.Source)
                        .OfType<TPSInstrumentSetup>()
                        .Where(s => !operationContext.Contains(s))
                        .Distinct(EntityIdComparer<TPSInstrumentSetup>.Instance)
                        .ForEach(s => {
                            // Each distinct setup not already being deleted is cloned for writing.
                            // Observations on the adjusted point go back to the station source, or
                            // to their measured target when there is none. The clone is added as
                            // modified even if no observation matched.
                            s = operationUnit.GetWritableClone(s);
                            var applicationObservations = s.SetupApplicationObservations();
                            if (applicationObservations != null) {
                                applicationObservations
                                    .Where(so => so.TargetSource.IsIdentical(traverseSetupResult.AdjustedPoint))
                                    .ForEach(so => {
                                        if (stationSource != null) {
                                            so.TargetSource = stationSource;
                                        }
                                        else {
                                            so.RevertToMeasuredTarget();
                                        }
                                    });
                            }
                            operationContext.AddModified(s);
                        });
                }

                var backsight = (ITPSMeasurement)setup.Backsight;
                var reducedBacksight = backsight as TPSReducedMeasurement;
                if (reducedBacksight != null && !operationContext.Contains(backsight)) {
                    var applications = ((IDictionary<ITPSReducedMeasurement, ISet<IApplication>>)queryCache.TPSReducedMeasurementToApplication)[reducedBacksight];
                    // This holds only when every application using the reduced measurement is an
                    // ApplicationEntity identical to this traverse application, so no other
                    // application relies on it. An empty set also passes.
                    if (!applications.Any(a => !(a is ApplicationEntity) || !a.IsIdentical(traverseApplication))) {
                        DeleteMeasurementEntityOperation.Prepare(operationContext, operationUnit, queryCache, backsight);

                        if (reducedBacksight.Measurements != null) {
                            // Only the DisabledReducedMeasurement bit is cleared on each member
                            // measurement that had it; all other flags are kept.
                            foreach (var measurementEntity in reducedBacksight.Measurements.Where(m => m.IsDisabledReducedMeasurement()).OfType<MeasurementEntity>()) {
                                var measurementClone = operationUnit.GetWritableClone(measurementEntity);
                                measurementClone.MeasurementFlags = measurementClone.MeasurementFlags & ~MeasurementFlags.DisabledReducedMeasurement;
                                operationContext.AddModified(measurementClone);
                            }
                        }
                    }
                }

                var foresight = (ITPSMeasurement)setup.Foresight;
                var reducedForesight = foresight as TPSReducedMeasurement;
                if (reducedForesight != null && !operationContext.Contains(foresight)) {
                    var applications = ((IDictionary<ITPSReducedMeasurement, ISet<IApplication>>)queryCache.TPSReducedMeasurementToApplication)[reducedForesight];
                    // The same ownership rule as for the backsight: delete only when this traverse
                    // application is the sole user.
                    if (!applications.Any(a => !(a is ApplicationEntity) || !a.IsIdentical(traverseApplication))) {
                        DeleteMeasurementEntityOperation.Prepare(operationContext, operationUnit, queryCache, foresight);

                        if (reducedForesight.Measurements != null) {
                            foreach (var measurementEntity in reducedForesight.Measurements.Where(m => m.IsDisabledReducedMeasurement()).OfType<MeasurementEntity>()) {
                                var measurementClone = operationUnit.GetWritableClone(measurementEntity);
                                measurementClone.MeasurementFlags = measurementClone.MeasurementFlags & ~MeasurementFlags.DisabledReducedMeasurement;
                                operationContext.AddModified(measurementClone);
                            }
                        }
                    }
                }

                var instrumentSetup = (TPSInstrumentSetup)setup.InstrumentSetup;
                // Setups already being deleted need no restore, and neither do setups whose result
                // has no adjusted point (checked next).
                if (instrumentSetup == null || operationContext.Contains(instrumentSetup)) {
                    continue;
                }

                if (traverseSetupResult?.AdjustedPoint == null) {
                    continue;
                }

                var clone = operationUnit.GetWritableClone(instrumentSetup);
                var modified = false;

                // The traverse scale is divided out only when orientation came from the adjusted
                // traverse and the scale differs from 1. For example, a setup scale of 1.0004 with
                // a traverse scale of 1.0002 becomes about 1.0002.
                if (clone.OrientationAzimuthSource == OrientationAzimuthSource.AdjustedTraverse
                    && !MathPrecision.AlmostEqual(traverseApplication.AppliedHorizontalDistanceScale, 1.0)) {
                    clone.AppliedHorizontalDistanceScale = clone.AppliedHorizontalDistanceScale / traverseApplication.AppliedHorizontalDistanceScale;
                    modified = true;
                }

                // The setup is restored when it stands on the adjusted point or is oriented from
                // the traverse. Update applies the station source with the recorded orientation;
                // RevertToSource is used when there is no station source.
                if (traverseSetupResult.AdjustedPoint.IsIdentical(clone.TechnicalPoint)
                    || clone.OrientationAzimuthSource == OrientationAzimuthSource.AdjustedTraverse) {
                    if (stationSource != null) {
                        clone.Update(stationSource, setup.StationOrientationAzimuthSource, setup.StationOrientationAzimuth);
                    }
                    else {
                        clone.RevertToSource();
                    }
                    modified = true;
                }

                if (modified) {
                    operationContext.AddModified(clone);
                }

                // The adjusted point is queued for deletion with a filter that is false for this
                // setup's clone, so the clone just restored is treated differently from other
                // setups.
                DeleteTechnicalPointOperation.Prepare(operationContext, operationUnit, queryCache, (ITechnicalPoint)traverseSetupResult.AdjustedPoint, null, s => !s.IsIdentical(clone), true);
            }
        }

        protected override void Prepare(OperationUnit operationUnit) {
            var traverseApplication = Context.Fetch<TPSTraverseApplication>(operationUnit);
            // The types must be registered before the static Prepare, which reads through
            // operationUnit.QueryCache.
            QueryCache.AppendBatchQueryTypes(
                typeof(AdjustmentResult),
                typeof(ITPSInstrumentSetup),
                typeof(ITPSMeasurement),
                typeof(ITPSTraverseSetupResult),
                typeof(ITechnicalPoint),
                typeof(TPSSetupObservation)
                );
            Prepare(Context, operationUnit, operationUnit.QueryCache, traverseApplication);
            // The base preparation runs only after every dependent entity has been queued.
            base.Prepare(operationUnit);
        }

        protected override void Finalize(OperationUnit operationUnit) {
            base.Finalize(operationUnit);
            // The instrument setups belonging to this traverse are collected so they can be left
            // out. When TraverseSetups is null the set is null, and no modified setup is excluded.
            var traverseSetups = Entity.TraverseSetups
                ?.Select(s => s?.InstrumentSetup)
                .OfType<TPSInstrumentSetup>()
                .ToEntitySet();

            var modifiedSetups = operationUnit.ModifiedEntities
                .OfType<TPSInstrumentSetup>()
                .Where(s => traverseSetups == null || !traverseSetups.Contains(s))
                .ToEntitySet();

            // This recalculates only the modified instrument setups outside the traverse, such as
            // those whose observations were repointed above.
            ModifyTPSInstrumentSetupOperation.RecalculateSetups(Context, operationUnit, modifiedSetups, null);
        }
    }
}
