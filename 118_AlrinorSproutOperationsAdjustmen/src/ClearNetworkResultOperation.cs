/*
 * Undoes a least-squares network adjustment inside an operation unit, either for one given
 * adjustment result or, when none is stored, for every adjustment result. Execute hands the stored
 * result to ClearResult, which reads entities from the operation's query cache (whose types
 * Prepare registers) and writes changes as writable clones through the operation unit. It reverts
 * setups, their observations, control points and measurements, then deletes the adjusted technical
 * points and clears the Latest flag. Touched setups from the adjusted set are written back through
 * embedded modify operations, and the other touched setups are put directly.
 */
namespace Alrinor.Sprout.Operations.Adjustment
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Extensions;
    using Geomatics;
    using Model;
    using Model.Cache;
    using Dom.Tps.Applications;
    using Dom.Tps;
    using Utility;
    using Operations;
    using Contracts;
    using Dom.Adjustment;
    using Workspace.Cache;
    using Dom;

    /// <summary>
    /// Clears the resulting network adjustment from the operation unit.
    /// </summary>
    [Serializable]
    public sealed class ClearNetworkResultOperation : Operation
    {
        /// <summary>
        /// Serialized under the short member name "ar"; a null value means no filtering by result.
        /// </summary>
        [DataMember(Name = "ar")]
        private AdjustmentResult adjustmentResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClearNetworkResultOperation" /> class.
        /// </summary>
        public ClearNetworkResultOperation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClearNetworkResultOperation" /> class.
        /// </summary>
        /// <param name="adjustmentResult">
        /// The adjustment result this operation relates to.
        /// </param>
        public ClearNetworkResultOperation(AdjustmentResult adjustmentResult)
        {
            this.adjustmentResult = adjustmentResult;
        }

        /// <inheritdoc/>
        public override string AuditLogEntryKind => Strings.Auditlog.Operation.ClearNetworkResult;

        /// <summary>
        /// Returns the name of the adjustment result, or <c>null</c> when no adjustment result is specified.
        /// </summary>
        public string AdjustmentResultName => ((Result)adjustmentResult)?.Name;

        /// <summary>
        /// Static and internal so that another operation can run the same clearing with its own
        /// unit and operation; the operation supplies the query cache and receives the embedded
        /// modify operations. Only operation is null-checked, while a null adjustmentResult
        /// disables every result filter below.
        /// </summary>
        internal static void ClearResult(OperationUnit operationUnit, Operation operation, AdjustmentResult adjustmentResult)
        {
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            // Revert ITPSInstrumentSetups from adjusted to measured.
            var setups = operation.QueryCache.Setups.Where(s => s.TechnicalPoint.IsAdjustedLeastSquare());
            if (adjustmentResult != null)
            {
                // With a specific result, setups whose technical point has no adjusted result are
                // still kept, alongside those tied to the given result.
                setups = setups.Where(s => s.TechnicalPoint.AdjustedResult == null || adjustmentResult.IsIdentical(s.TechnicalPoint.AdjustedResult.Result));
            }

            // The read-only originals are kept by id so that modify operations can later diff each
            // original against its clone.
            var adjustedSetups = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(setups);
            // Cloning every adjusted setup once up front lets the observation loop below reuse the
            // same clone instead of making a second one.
            var writableAdjustedSetups = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(adjustedSetups.Values.Select(operationUnit.GetWritableClone));

            var adjustedPoints = operation.QueryCache.TechnicalPoints.Where(tp => tp.IsAdjustedLeastSquare());
            if (adjustmentResult != null)
            {
                adjustedPoints = adjustedPoints.Where(tp => tp.AdjustedResult == null || adjustmentResult.IsIdentical(tp.AdjustedResult.Result));
            }

            // Materialized because the same points drive the observation revert, the Count check
            // and the final deletion.
            var adjustedPointList = adjustedPoints.ToList();
            var setupsToUpdate = new EntitySet<SetupEntity>();

            // Revert observations targeting adjusted points to their measured targets.
            foreach (var adjustedPoint in adjustedPointList)
            {
                // For each adjusted point, this finds the distinct TPS setups whose observations
                // target it and reverts just those observations. A setup already in the adjusted
                // set reuses its clone; any other setup is freshly cloned and queued for update.
                operation.QueryCache.TargetSourceTechnicalPointToSetupObservation[adjustedPoint]
                    .Select(so => ((IMeasurement)so.Measurement).Source)
                    .OfType<TPSInstrumentSetup>()
                    .Distinct(EntityIdComparer<TPSInstrumentSetup>.Instance)
                    .Select(s => writableAdjustedSetups.TryGetValue(s.Id, out var writable) ? (TPSInstrumentSetup)writable : operationUnit.GetWritableClone(s))
                    .ForEach(s =>
                    {
                        s.SetupApplicationObservations()
                            .Where(so => so.TargetSource.IsIdentical(adjustedPoint))
                            .ForEach(so => so.RevertToMeasuredTarget());
                        if (!writableAdjustedSetups.ContainsKey(s.Id))
                        {
                            setupsToUpdate.Add(s);
                        }
                    });
            }

            // A setup whose source point exists and is not itself adjusted reverts to its source,
            // unless its TPS orientation azimuth came from the adjustment, in which case it
            // reverts to its setup. All other setups revert to setup, and a setup is queued only
            // when the revert reports a change.
            foreach (var setup in writableAdjustedSetups.Values)
            {
                var tp = setup.SourceTechnicalPoint();
                bool touched;
                if (tp != null && !tp.IsAdjustedLeastSquare())
                {
                    var tpsSetup = setup as ITPSInstrumentSetup;
                    touched = (tpsSetup != null && tpsSetup.SourceOrientationAzimuthSource == OrientationAzimuthSource.AdjustedLeastSquare) ? setup.RevertToSetup() : setup.RevertToSource();
                }
                else
                {
                    touched = setup.RevertToSetup();
                }

                if (touched)
                {
                    setupsToUpdate.Add(setup);
                }
            }

            // Unlike setups and points, controls with no adjusted result are excluded even before
            // filtering, so the result comparison below never reads a null AdjustedResult.
            var controls = operation.QueryCache.TechnicalPoints
                .Where(tp => tp.IsControl() && tp.AdjustedResult != null);
            if (adjustmentResult != null)
            {
                controls = controls.Where(tp => adjustmentResult.IsIdentical(tp.AdjustedResult.Result));
            }

            // Add a modifier op for each touched setup that already existed.
            foreach (var sc in setupsToUpdate)
            {
                // Setups missing from the originals were picked up through their observations, and
                // they are put directly instead of being diffed.
                if (!adjustedSetups.TryGetValue(sc.Id, out var original))
                {
                    operationUnit.Put(sc, true);
                    continue;
                }

                var modifyOp = (CompositeOperation)Operation.Factory.NewModifyOperation(original, sc);

                var modifyGNSSOp = modifyOp?.Operations.OfType<ModifyGNSSInstrumentSetupOperation>().SingleOrDefault();
                if (modifyGNSSOp != null)
                {
                    // Both predicates reject any setup whose id is among the adjusted setups, so
                    // the embedded modification leaves alone the setups this method already
                    // reverts itself.
                    modifyGNSSOp.SetupPredicate = s => !writableAdjustedSetups.ContainsKey(s.Id());
                    modifyGNSSOp.IndependentRootPredicate = s => !writableAdjustedSetups.ContainsKey(s.Id());
                }
                else
                {
                    var modifyTpsOp = modifyOp?.Operations.OfType<ModifyTPSInstrumentSetupOperation>().SingleOrDefault();
                    if (modifyTpsOp != null)
                    {
                        modifyTpsOp.SetupPredicate = s => !writableAdjustedSetups.ContainsKey(s.Id());
                        modifyTpsOp.IndependentRootPredicate = s => !writableAdjustedSetups.ContainsKey(s.Id());
                    }
                }

                operation.Embed(operationUnit, modifyOp);
            }

            // Revert control points from adjusted to measured
            foreach (var tp in controls.Select(operationUnit.GetWritableClone))
            {
                // Clearing AdjustedResult makes the point measured again; the same filter logic
                // applies to measurements below.
                tp.AdjustedResult = null;
                operationUnit.Put(tp, true);
            }

            // Revert Measurements from adjusted to observed
            var observations = operation.QueryCache.Measurements
                .Where(m => m.AdjustedResult != null);
            if (adjustmentResult != null)
            {
                // As with controls, only measurements carrying an adjusted result from the given
                // result are reverted.
                observations = observations.Where(m => adjustmentResult.IsIdentical(m.AdjustedResult.Result));
            }

            foreach (var m1 in observations.Select(operationUnit.GetWritableClone))
            {
                m1.AdjustedResult = null;
                operationUnit.Put(m1, true);
            }

            // An empty list skips the deletion entirely.
            if (adjustedPointList.Count > 0)
            {
                DeleteTechnicalPointOperation.Delete(operationUnit, adjustedPointList, true);        // This must happen after the TPS revert step.
            }

            // Remove adjustment flag from prior adjustment result to be able to delete it
            if (adjustmentResult != null)
            {
                var writableResult = operationUnit.GetWritableClone(adjustmentResult);
                // Only the Latest bit is cleared, so any other flags are kept; for example, Latest
                // combined with another flag leaves just that other flag.
                writableResult.Flags &= ~AdjustmentResultFlags.Latest;
                operationUnit.Put(writableResult, true);
            }
            else
            {
                // Without a specific result, every result currently flagged Latest loses that
                // flag.
                var rcs = operation.QueryCache.AdjustmentResults.Where(x => x.Flags.HasFlag(AdjustmentResultFlags.Latest)).Select(operationUnit.GetWritableClone);
                foreach (var r in rcs)
                {
                    r.Flags &= ~AdjustmentResultFlags.Latest;
                    operationUnit.Put(r, true);
                }
            }
        }

        /// <inheritdoc />
        protected override void Execute(OperationUnit operationUnit)
        {
            // A null adjustment result clears the effects of all adjustment results.
            ClearResult(operationUnit, this, this.adjustmentResult);
        }

        /// <inheritdoc />
        protected override void Prepare(OperationUnit operationUnit)
        {
            // These are the entity types ClearResult reads from the query cache: technical points,
            // setups, measurements, adjustment results and TPS setup observations.
            this.QueryCache.AppendBatchQueryTypes(typeof(TechnicalPoint), typeof(SetupEntity), typeof(MeasurementEntity), typeof(AdjustmentResult), typeof(TPSSetupObservation));
        }
    }
}
