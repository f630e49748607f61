/*
 * Records where each setup's technical point was before an operation runs, then compares those
 * records with the current points afterwards and shifts or recalculates the setups that are
 * affected. Prepare fills recentSetupData and UpdateSetups reads it, so Prepare must run first.
 * TPS positions are kept in local grid and GNSS positions in WGS84, and the comparison uses the
 * same frame for each kind. UpdateSetups returns only the setups changed as a result of the
 * comparison, not the ones the operation unit had already modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;


namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Provides a base implementation for a coordinate system operation.
    /// </summary>
    [Serializable]
    public abstract class CoordinateSystemOperation : Operation
    {
        /// <summary>
        /// Holds one snapshot per setup, written by Prepare and read by UpdateSetups. Entries for
        /// removed setups are dropped at the start of UpdateSetups. The field is excluded from
        /// serialization.
        /// </summary>
        [NonSerialized]
        private readonly EntityDictionary<SetupEntity, SetupData> recentSetupData;

        /// <summary>
        /// The TechnicalPoint type is added to the batch query types before base.Prepare runs. The
        /// loop below then reads its setups from that same cache.
        /// </summary>
        protected override void Prepare(OperationUnit operationUnit)
        {
            var queryCache = QueryCache;
            queryCache.AppendBatchQueryTypes(typeof(TechnicalPoint));
            base.Prepare(operationUnit);

            // For all setups in QueryCache
            foreach (var setup in queryCache.Setups)
            {
                // SetupData is a struct, so it is filled locally and its value is stored in the
                // dictionary only at the end.
                var setupData = new SetupData();

                // Determine source technical point and source position
                setupData.SourceTechnicalPoint = setup.TechnicalPoint;
                // A setup with no technical point gets no snapshot, so UpdateSetups never compares
                // it.
                if (setupData.SourceTechnicalPoint == null)
                {
                    continue;
                }

                var sourceTechnicalPointPosition = setupData.SourceTechnicalPoint.Position;
                // A point with no position is skipped for the same reason.
                if (sourceTechnicalPointPosition == null)
                {
                    continue;
                }

                var tpsInstrumentSetup = setup as TPSInstrumentSetup;
                if (tpsInstrumentSetup != null)
                {
                    var sourceTechnicalPointDataSource = setupData.SourceTechnicalPoint.DataSource;
                    // ToLocalGrid may return null. In that case the check before the Add drops the
                    // whole snapshot.
                    setupData.SourcePosition = Extensions.ToLocalGrid(operationUnit.TransformationSetProvider, sourceTechnicalPointDataSource, new Position(sourceTechnicalPointPosition));

                    // Use the operation method to determine how to retrieve the target technical point
                    var operationMethod = tpsInstrumentSetup.SetupApplicationMethod();
                    // Only resection and known-backsight setups record a target point. For every
                    // other method the target fields stay null.
                    if (operationMethod == TPSSetupMethod.Resection || operationMethod == TPSSetupMethod.KnownBacksight)
                    {
                        // Retrieve the observations required to determine the target technical point
                        var observations = tpsInstrumentSetup.SetupApplicationObservations();
                        // A target is taken only when there is exactly one observation. With zero
                        // or several observations the target is left unset.
                        if (observations != null && observations.Count == 1)
                        {
                            setupData.TargetTechnicalPoint = observations[0].TargetSource;

                            // Determine target position
                            if (setupData.TargetTechnicalPoint != null)
                            {
                                var targetTechnicalPointPosition = setupData.TargetTechnicalPoint.Position;
                                if (targetTechnicalPointPosition != null)
                                {
                                    var targetTechnicalPointDataSource = setupData.TargetTechnicalPoint.DataSource;
                                    setupData.TargetPosition = Extensions.ToLocalGrid(operationUnit.TransformationSetProvider, targetTechnicalPointDataSource, new Position(targetTechnicalPointPosition));
                                }
                            }
                        }
                    }
                }
                else if (setup is GNSSInstrumentSetupEntity)
                {
                    // GNSS setups record only a source position, in WGS84. They never have a
                    // target.
                    setupData.SourcePosition = Extensions.ToWGS84(operationUnit.TransformationSetProvider, setupData.SourceTechnicalPoint.DataSource, new Position(sourceTechnicalPointPosition));
                }
                else
                {
                    // A setup that is neither TPS nor GNSS is not tracked.
                    continue;
                }

                // Cache the data for being able to compare it in UpdateSetups
                if (setupData.SourcePosition != null)
                {
                    // The snapshot is stored whenever a source position exists, even if the target
                    // position is null.
                    recentSetupData.Add(setup, setupData);
                }
            }
        }

        /// <summary>
        /// Compares each snapshot with the current state of its technical points. If a source point
        /// moved, the setup is shifted. If only a TPS target moved, the setup is queued for
        /// recalculation. Returns the setups changed this way.
        /// </summary>
        protected EntitySet<SetupEntity> UpdateSetups(OperationUnit operationUnit)
        {
            // The number of comparisons can be optimized by first removing setup data where the setup 
            // has been removed or modified, new setup data will be added in Prepare in any case.
            recentSetupData.RemoveRange(operationUnit.RemovedEntities.OfType<SetupEntity>());

            // Remember the initially modified setup entities
            var initialModifiedSetups = new EntitySet<SetupEntity>(operationUnit.ModifiedEntities.OfType<SetupEntity>());

            // Collects the snapshot's source and target points that are entities; a null point is
            // not an Entity and is filtered out. Modified technical points then replace them, so
            // lookups by Id return their current versions.
            var technicalPoints = new EntityDictionary<ITechnicalPoint>(recentSetupData.Values
                .SelectMany(d => new[] { d.SourceTechnicalPoint, d.TargetTechnicalPoint })
                .Where(e => e is Entity));
            technicalPoints.ReplaceRange(new EntityDictionary<ITechnicalPoint>(operationUnit.ModifiedEntities
                    .OfType<TechnicalPoint>()));

            var setupsWithModifiedTPSTransformation = new EntitySet<SetupEntity>();
            var setupsWithModifiedTPSInstrument = new EntitySet<TPSInstrumentSetup>();

            // For all recently registered setups 
            foreach (var kv in recentSetupData.OrderBy(kv => kv.Key.DateTime))
            {
                ITechnicalPoint sourceTechnicalPoint;
                if (kv.Key.TechnicalPoint is Entity)
                {
                    // An entity point that is missing from the lookup is skipped. A non-entity
                    // point is taken directly from the setup instead.
                    if (!technicalPoints.TryGetValue(kv.Key.TechnicalPoint.Id(), out sourceTechnicalPoint))
                    {
                        continue;
                    }
                }
                else
                {
                    sourceTechnicalPoint = kv.Key.TechnicalPoint;
                }

                var tpsInstrumentSetup = kv.Key as TPSInstrumentSetup;
                // The frame matches the one the snapshot was converted to in Prepare.
                CoordinateReferenceSystem positionCrs;
                if (tpsInstrumentSetup != null)
                {
                    positionCrs = CoordinateReferenceSystem.LocalGrid;
                }
                else if (kv.Key is GNSSInstrumentSetupEntity)
                {
                    positionCrs = CoordinateReferenceSystem.WGS84;
                }
                else
                {
                    continue;
                }

                PositionDifference sourceDifference;
                // If no difference can be computed, the setup is left untouched.
                if (!OperationMath.ComputePositionDifference(positionCrs, operationUnit.TransformationSetProvider, null,
                    kv.Value.SourcePosition, sourceTechnicalPoint.DataSource, sourceTechnicalPoint.Position, out sourceDifference))
                {
                    continue;
                }

                // Differences within 0.0000005 count as no movement. For example, a shift of
                // 0.0000001 is ignored, while a shift of 0.001 triggers the branch below.
                if (!sourceDifference.IsUndefinedOrAlmostZero(0.0000005))
                {
                    if (tpsInstrumentSetup != null)
                    {
                        // The setup has to be recalculated
                        setupsWithModifiedTPSInstrument.Add(tpsInstrumentSetup);

                        // The predicate passed here is true only for setups that have no snapshot
                        // in recentSetupData.
                        ModifyTPSInstrumentSetupOperation.ApplyShiftAndRotateSetup(this.Context, operationUnit, tpsInstrumentSetup,
                            s => !this.recentSetupData.ContainsKey((SetupEntity)s),
                            new ShiftAndRotateSetup { Shift = sourceDifference });
                    }
                    else
                    {
                        ModifyGNSSInstrumentSetupOperation.ApplyShiftAndRotateSetup(this.Context, operationUnit, kv.Key,
                            new ShiftAndRotateSetup { Shift = sourceDifference });
                    }

                    // Both TPS and GNSS setups that were shifted are collected here.
                    setupsWithModifiedTPSTransformation.Add(kv.Key);
                }
                else
                {
                    // The source did not move, so for a TPS setup the target point is checked
                    // instead.
                    ITechnicalPoint targetTechnicalPoint;
                    if (tpsInstrumentSetup != null
                        && kv.Value.TargetTechnicalPoint != null
                        && technicalPoints.TryGetValue(kv.Value.TargetTechnicalPoint.Id(), out targetTechnicalPoint))
                    {
                        // If the target moved beyond the same threshold, the setup is queued for
                        // recalculation.
                        if (kv.Value.TargetPosition != null) // This may happen e.g. if just the target source of a TPS setup is modified
                        {
                            PositionDifference targetDifference;
                            if (OperationMath.ComputePositionDifference(positionCrs, operationUnit.TransformationSetProvider, null,
                                kv.Value.TargetPosition, targetTechnicalPoint.DataSource, targetTechnicalPoint.Position, out targetDifference)
                                && !targetDifference.IsUndefinedOrAlmostZero(0.0000005))
                            {
                                setupsWithModifiedTPSInstrument.Add(tpsInstrumentSetup);
                            }
                        }
                        else if (Extensions.ToLocalGrid(operationUnit.TransformationSetProvider, targetTechnicalPoint.DataSource, new Position(targetTechnicalPoint.Position)) != null)
                        {
                            setupsWithModifiedTPSInstrument.Add(tpsInstrumentSetup);
                        }
                    }
                }
            }

            // Only queued setups whose own technical point is in the lookup are recalculated. The
            // setups that recalculation reports are added to the result.
            setupsWithModifiedTPSTransformation.AddRange(
                ModifyTPSInstrumentSetupOperation.RecalculateSetups(this.Context, operationUnit, setupsWithModifiedTPSInstrument.Where(s => technicalPoints.ContainsKey(s.TechnicalPoint.Id())).ToEntitySet(), technicalPoints));
            // ModifiedEntities is read again here, so it includes setups changed by the calls
            // above. Setups that were already modified before this method ran are removed from the
            // result.
            return setupsWithModifiedTPSTransformation
                .Concat(operationUnit.ModifiedEntities.OfType<SetupEntity>()).Where(e => !initialModifiedSetups.Contains(e)).ToEntitySet();
        }

        /// <summary>
        /// Source and target data captured in Prepare. The target fields are null unless the setup
        /// is TPS resection or known backsight.
        /// </summary>
        private struct SetupData
        {
            public IPosition SourcePosition;
            public ITechnicalPoint SourceTechnicalPoint;
            public IPosition TargetPosition;
            public ITechnicalPoint TargetTechnicalPoint;
        }

        /// <summary>
        /// The dictionary is created empty and is filled only by Prepare.
        /// </summary>
        protected CoordinateSystemOperation() : base()
        {
            this.recentSetupData = new EntityDictionary<SetupEntity, SetupData>();
        }
    }
}
