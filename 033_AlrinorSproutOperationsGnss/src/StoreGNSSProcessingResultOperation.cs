/*
 * Writes the positions of a GNSS processing result into an operation unit as technical points,
 * baselines and GNSS chain measurements. Execute resolves the kernel result group of the held
 * processing result, optionally narrows it to a set of position IDs, and passes the positions to
 * the shared StoreResult routine, which can also be called directly with an operation and a
 * filter. StoreResult partitions the positions, handles them in a fixed order, and embeds modify
 * and delete operations for setups and baselines as it goes. It ends by putting the collected
 * chains, handing post-processed points on to related setups, and putting each processing result
 * whose records were taken over. Prepare forces a garbage collection and registers the entity
 * types the routine reads with the query cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations.Gnss
{
    /// <summary>
    /// Serializable operation holding a processing result and an optional set of position IDs; only
    /// the processing result is marked as a data member, and the ID set is marked NonSerialized.
    /// </summary>
    [Serializable]
    public sealed class StoreGNSSProcessingResultOperation : Operation
    {
        /// <summary>
        /// IDs of the positions to store, or null to store every position of the kernel result;
        /// when it is null Execute takes the unfiltered path.
        /// </summary>
        [NonSerialized]
        readonly HashSet<Int32> gnssPositions;

        /// <summary>
        /// The processing result whose positions are stored; its Id is written into every point and
        /// measurement result created or updated.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ar")]
        GNSSProcessingResult gnssProcessingResult;

        /// <summary>
        /// Rejects a null result and keeps its Clone; with this constructor the position set stays
        /// null, so Execute stores all positions.
        /// </summary>
        public StoreGNSSProcessingResultOperation(GNSSProcessingResult gnssProcessingResult)
        {
            if (gnssProcessingResult == null) throw new ArgumentNullException("gnssProcessingResult");
            this.gnssProcessingResult = gnssProcessingResult.Clone();
        }

        /// <summary>
        /// Chains to the first constructor, then reduces the given positions to their PositionId
        /// values; duplicate IDs collapse in the set, and a null sequence leaves the set null,
        /// which again means all positions.
        /// </summary>
        public StoreGNSSProcessingResultOperation(GNSSProcessingResult gnssProcessingResult, IEnumerable<GNSSPosition> gnssPositions) : this(gnssProcessingResult) =>
            this.gnssPositions = gnssPositions?.Select(p => p.PositionId).ToHashSet();

        /// <summary>
        /// Audit log kind recorded for this operation.
        /// </summary>
        public override String AuditLogEntryKind => "UpdateGNSSProcessingResult";

        /// <summary>
        /// Entry point when only the processing result is known: checks that it is persisted, then
        /// resolves its kernel result group through the operation unit.
        /// </summary>
        internal static void StoreResult(OperationUnit operationUnit, Operation operation, GNSSProcessingResult gnssProcessingResult, StoreProcessingResultFilter filter)
        {
            if (operation is null) throw new ArgumentNullException("operation");
            if (gnssProcessingResult is null) throw new ArgumentNullException("gnssProcessingResult");
            if (gnssProcessingResult.IsTransient()) throw new ArgumentException("The entity must exist in persistence.", "gnssProcessingResult");
            // A missing kernel result is treated as nothing to store and returns without changes,
            // not as an error.
            if (!gnssProcessingResult.TryGetResult(operationUnit, out GNSSKernelResultGroup kernelResultGroup))
                return;
            StoreResult(operationUnit, operation, gnssProcessingResult, kernelResultGroup, filter);
        }

        /// <summary>
        /// Flattens a kernel result group into one position sequence; kernel results whose
        /// Positions is null are skipped. An empty sequence still runs the final propagation step
        /// over setups already modified in the unit.
        /// </summary>
        internal static void StoreResult(OperationUnit operationUnit, Operation operation, GNSSProcessingResult gnssProcessingResult, GNSSKernelResultGroup kernelResultGroup, StoreProcessingResultFilter filter)
        {
            if (operation is null) throw new ArgumentNullException("operation");
            if (kernelResultGroup is null) throw new ArgumentNullException("GnssKernelResultGroup");
            if (gnssProcessingResult.IsTransient()) throw new ArgumentException("The entity must exist in persistence.", "gnssProcessingResult");
            StoreResult(operationUnit, operation, gnssProcessingResult, kernelResultGroup.KernelResults.Where(kr => kr.Positions != null).SelectMany(kr => kr.Positions), filter);
        }

        /// <summary>
        /// Core routine. The filter flags drop questioned, deleted or reset SPP positions, virtual
        /// SPP positions, or baselines; positions flagged Excluded or with a negative PositionId
        /// are always ignored. Most setup changes and all baseline deletions go through embedded
        /// operations, while technical points, baselines, chains and processing results are written
        /// with Put, so everything lands in the same operation unit.
        /// </summary>
        internal static void StoreResult(OperationUnit operationUnit, Operation operation, GNSSProcessingResult gnssProcessingResult, IEnumerable<IGNSSPosition> gnssPositions, StoreProcessingResultFilter filter)
        {
            if (operation is null) throw new ArgumentNullException("operation");
            if (gnssProcessingResult.IsTransient()) throw new ArgumentException("The entity must exist in persistence.", "gnssProcessingResult");
            if (gnssPositions is null) throw new ArgumentNullException(nameof(gnssPositions));

            var queryCache = operation.QueryCache;
            // IDs of processing results that previously owned a point or measurement result now
            // taken over; each such result found in the query cache is put again at the end. The
            // set can hold this result's own ID when the same positions are stored a second time.
            var gnssProcessingResultsToUpdate = new HashSet<String>();

            // Abstract points keyed by PointId, built only when an SPP position needs a new
            // technical point; TryAdd keeps the first point for a duplicated ID. GetOrAdd later
            // adds points created here, so a second position with the same ID reuses them.
            var abstractPoints = new Lazy<Dictionary<String, AbstractPoint>>(() =>
            {
                var result = new Dictionary<String, AbstractPoint>();
                foreach (var abstractPoint in queryCache.AbstractPoints)
                {
                    result.TryAdd(abstractPoint.PointId, abstractPoint);
                }
                return result;
            });

            // Existing post-processed GNSS technical points keyed by point ID, used to update such
            // a point for a repeated SPP position instead of creating another.
            var technicalPoints = new Lazy<Dictionary<String, ITechnicalPoint>>(() => queryCache.TechnicalPoints.Where(tp => tp.PointRole == PointRole.GNSSMeasuredPP).ToDictionary(tp => (String)tp.PointId(), tp => (ITechnicalPoint)tp));

            // Per source setup, its existing baselines keyed by target setup, filled on first use
            // so each source's baselines are queried once; baselines whose target setup is
            // transient are left out.
            var baselineInstrumentSetupsForSetup = new EntityDictionary<ISetup, EntityDictionary<IGNSSInstrumentSetup, GNSSBaseline>>();
            // Technical point chosen for each source setup, cached so the choice is made once. The
            // baseline branch fills it with FindTechnicalPointForSetup and the moving branch with
            // FindSetupTechnicalPoint, so whichever runs first for a setup decides.
            var setup2SetupTechnicalPoint = new EntityDictionary<ISetup, ITechnicalPoint>();
            // Target technical point written for each baseline target, keyed by setup and by point
            // ID; TryAdd keeps the first. FindTechnicalPointForSetup reads these so a later
            // baseline starting from that point can use the freshly computed coordinates.
            var baselineTargetInstrumentSetupTechnicalPoint = new EntityDictionary<ISetup, ITechnicalPoint>();
            var baselineTargetPointIdTechnicalPoint = new StringIdDictionary<ITechnicalPoint>();

            // Per source setup, the stored setup's true vertical antenna height minus the one in
            // the processed position. A NaN from either side makes delta NaN below, and then no
            // height correction is applied.
            var setup2Distance = new EntityDictionary<ISetup, Double>();

            // Snapshot of GNSS instrument setups already modified in the unit, searched by ID
            // before falling back to a clone from the query cache. Each embedded operation below
            // rebuilds it so later positions see the newest copy; the local functions capture the
            // variable and read the latest snapshot too.
            var modifiedInstrumentSetups = operationUnit.ModifiedEntities.OfType<GNSSInstrumentSetupEntity>().ToEntityDictionary();

            // Existing automatic chains grouped by reference setup and then by track, combining
            // chains modified in this unit with those in the query cache. Manual chains and chains
            // lacking a track or a reference are not part of this lookup.
            var chains = new Lazy<EntityDictionary<ISetup, EntityDictionary<IGNSSTrack, GNSSChain>>>(() =>
            {
                EntityDictionary<ISetup, EntityDictionary<IGNSSTrack, GNSSChain>> result = new();
                foreach (GNSSChain existingChain in operationUnit.ModifiedEntities.OfType<GNSSChain>().Concat(queryCache.GNSSChains).Where(c => c.Track != null && c.Reference != null && c.ChainKind != GNSSChainKind.Manual).ToEntitySet())
                {
                    if (!result.TryGetValue(existingChain.Reference, out EntityDictionary<IGNSSTrack, GNSSChain> chainsByTrack))
                        result.Add(existingChain.Reference, chainsByTrack = new());
                    chainsByTrack.Add(existingChain.Track, existingChain);
                }
                return result;
            });
            // Chains created or taken over in this call, grouped like the existing ones; all of
            // them are put after the main loop.
            var chainsToStore = new EntityDictionary<ISetup, EntityDictionary<IGNSSTrack, GNSSChain>>();

            // State of the virtual chain currently being filled. Because positions keep PositionId
            // order inside their bucket, consecutive moving positions with the same track and
            // reference reuse this chain and its lookups instead of searching again.
            GNSSChain chain = default;
            Dictionary<GPSTime, IGNSSMeasurement> gnssMeasurements = default;
            Dictionary<IGNSSProcessingMeasurementResult, GNSSBaseline> gnssBaselineResults = default;
            // Existing chains that have a track but no reference, keyed by track; these are the
            // dynamic chains reused for virtual SPP positions.
            var trackToChain = new Lazy<EntityDictionary<IGNSSTrack, GNSSChain>>(() => operationUnit.ModifiedEntities.OfType<GNSSChain>().Concat(queryCache.GNSSChains).Where(c => c.Track != null && c.Reference == null).ToEntityDictionary(c => c.Track));
            var trackToChainToStore = new EntityDictionary<IGNSSTrack, GNSSChain>();
            // State of the dynamic chain currently being filled, looked up again only when the
            // track changes.
            GNSSChain dynamicChain = default;
            Dictionary<GPSTime, IGNSSMeasurement> dynamicMeasurements = default;
            // Source technical point of the current baseline or moving position. It is shared
            // across iterations, and the moving branch keeps the value set at the last chain
            // switch while it stays on the same chain.
            ITechnicalPoint sourceTechnicalPoint = default;

            // Buckets: 1 holds SPP positions, 2 baselines into points that are not baseline
            // sources, 3 the remaining setup baselines, 4 moving positions.
            var gnssPositions1 = new List<GNSSPosition>();
            var gnssPositions2 = new List<GNSSPosition>();
            var gnssPositions3 = new List<GNSSPosition>();
            var gnssPositions4 = new List<GNSSPosition>();

            // Abstract points that are the source of at least one baseline from an instrument
            // setup.
            var referencePoints = new EntitySet<IAbstractPoint>();

            // Positions marked Excluded, with a negative PositionId or not of type GNSSPosition
            // are dropped; sorting by PositionId fixes the order inside each bucket.
            var gnssPositions5 = gnssPositions.Where(p => (p.BaselineFlags & GNSSBaselineFlags.Excluded) != GNSSBaselineFlags.Excluded && p.PositionId >= 0).OfType<GNSSPosition>().OrderBy(p => p.PositionId).ToList();

            // First pass collects the reference points, which must be complete before the
            // partition pass can tell which bucket a baseline belongs to.
            foreach (var gnssPosition in gnssPositions5)
            {
                if (gnssPosition.Source is GNSSInstrumentSetupEntity && gnssPosition.IsBaseline())
                {
                    IAbstractPoint sourceAbstractPoint = gnssPosition.SourceAbstractPoint();
                    if (sourceAbstractPoint is Entity)
                    {
                        referencePoints.Add(sourceAbstractPoint);
                    }
                }
            }

            // Second pass. Non-SPP positions whose source is not an instrument setup entity, and
            // setup positions that are neither baseline nor moving, fall into no bucket and are
            // not stored.
            foreach (var gnssPosition in gnssPositions5)
            {
                if (gnssPosition.IsSPP())
                {
                    gnssPositions1.Add(gnssPosition);
                }
                else if (gnssPosition.Source is GNSSInstrumentSetupEntity)
                {
                    if (gnssPosition.IsBaseline())
                    {
                        // A baseline whose target is itself a baseline source, or whose target
                        // abstract point is not an AbstractPoint, goes to bucket 3. With baselines
                        // A to B and B to C, A to B lands in bucket 3 because B is a source, and B
                        // to C lands in bucket 2 when C is not.
                        if (gnssPosition.TargetAbstractPoint() is AbstractPoint targetAbstractPoint && !referencePoints.Contains(targetAbstractPoint))
                        {
                            gnssPositions2.Add(gnssPosition);
                        }
                        else
                        {
                            gnssPositions3.Add(gnssPosition);
                        }
                    }
                    else if (gnssPosition.IsMoving())
                    {
                        gnssPositions4.Add(gnssPosition);
                    }
                }
            }

            // Order matters: SPP first, then bucket 3 before bucket 2, then moving positions. In
            // the example above A to B is stored first and records B's new target point, so when a
            // new baseline B to C is built, FindTechnicalPointForSetup can pick up that point as
            // its source.
            foreach (var gnssPosition in gnssPositions1.Concat(gnssPositions3).Concat(gnssPositions2).Concat(gnssPositions4))
            {
                if (gnssPosition.IsSPP())
                {
                    // Only SPP positions whose source occupation is questioned, deleted or reset
                    // become technical points; other SPP positions are treated as virtual and go
                    // to a dynamic chain in the else branch.
                    if (gnssPosition.SourceOccupationKind() == OccupationKind.Questioned || gnssPosition.SourceOccupationKind() == OccupationKind.Deleted || gnssPosition.SourceOccupationKind() == OccupationKind.Reset)
                    {
                        switch (gnssPosition.SourceOccupationKind())
                        {
                            // Each occupation kind is skipped only when its matching exclude flag
                            // is set; with filter 0 none is skipped.
                            case OccupationKind.Questioned when (filter & StoreProcessingResultFilter.ExcludeQuestionedPositions) == StoreProcessingResultFilter.ExcludeQuestionedPositions:
                            case OccupationKind.Deleted when (filter & StoreProcessingResultFilter.ExcludeDeletedPositions) == StoreProcessingResultFilter.ExcludeDeletedPositions:
                            case OccupationKind.Reset when (filter & StoreProcessingResultFilter.ExcludeResetPositions) == StoreProcessingResultFilter.ExcludeResetPositions:
                                continue;
                        }

                        var pointId = gnssPosition.SourcePointId();
                        ITechnicalPoint technicalPoint = gnssPosition.Source.TechnicalPoint;
                        // A new point is created only when the source setup's point is an entity
                        // and no post-processed point with the same ID exists; it gets the
                        // abstract point with that ID, added if missing. A non-entity source point
                        // is updated in place, and a found post-processed point replaces it
                        // through the out parameter and is updated instead.
                        if (technicalPoint is Entity && !technicalPoints.Value.TryGetValue(pointId, out technicalPoint))
                        {
                            technicalPoint = gnssPosition.CreateTechnicalPoint();
                            technicalPoint.AbstractPoint = abstractPoints.Value.GetOrAdd(pointId, _ => new AbstractPoint(pointId));
                        }
                        else
                        {
                            // Read-only or non-entity points are cloned before being written. The
                            // reset that follows clears adjusted result, flags, info and PPP info
                            // so no state from an earlier measurement survives.
                            if (technicalPoint.IsReadOnly() || !technicalPoint.IsEntity())
                                technicalPoint = technicalPoint.Clone();
                            technicalPoint.DateTime = gnssPosition.DateTime;
                            technicalPoint.PointRole = gnssPosition.EstablishPostProcessedPointRole();
                            technicalPoint.AveragingUsage = AveragingUsage.Automatically;
                            technicalPoint.AdjustedResult = null;
                            technicalPoint.PointFlags = 0;
                            technicalPoint.Info = null;
                            technicalPoint.GNSSPppMeasurementInfo = null;

                            // Kernel coordinates are WGS84 Cartesian; they are written as such and
                            // then converted so the point keeps an ellipsoidal position.
                            var position = technicalPoint.Position;
                            position.CRS = CoordinateReferenceSystem.WGS84Cartesian;
                            position.X = gnssPosition.X;
                            position.Y = gnssPosition.Y;
                            position.Z = gnssPosition.Z;
                            position.Quality = gnssPosition.Quality.CloneIfReadOnly();
                            position.ConvertWGS84CartesianToEllipsoidal();
                        }

                        // Attaches a point result naming this processing result and position ID;
                        // if the point already had one, the previous owner's ID is recorded so
                        // that result is put again at the end.
                        if (!(technicalPoint.GNSSProcessingResult is IGNSSProcessingPointResult gnssProcessingPointResult))
                            technicalPoint.GNSSProcessingResult = gnssProcessingPointResult = new GNSSProcessingPointResult();
                        else
                            gnssProcessingResultsToUpdate.Add(gnssProcessingPointResult.Result);
                        gnssProcessingPointResult.Result = gnssProcessingResult.Id;
                        gnssProcessingPointResult.PositionId = gnssPosition.PositionId;

                        // Prefers the copy already modified in this unit so earlier embedded
                        // changes are kept.
                        if (!modifiedInstrumentSetups.TryGetValue(gnssPosition.Source.Id(), out GNSSInstrumentSetupEntity instrumentSetup))
                            instrumentSetup = queryCache.GNSSInstrumentSetups.Find(gnssPosition.Source.Id()).Clone();

                        // A setup with camera pose images marks its point as part of a camera
                        // replacement group.
                        if (instrumentSetup != null && queryCache.GNSSInstrumentSetupToCameraPoseImages[instrumentSetup].Count > 0) technicalPoint.PointFlags |= TechnicalPointFlags.InCameraReplacementGroup;

                        // When the setup has no point, or a point ranked below GNSSMeasuredPP that
                        // is not this one, the setup is reassigned through an embedded modify
                        // operation and the position is finished; the Put below is then skipped
                        // for it.
                        if (instrumentSetup != null && (instrumentSetup.TechnicalPoint == null || (instrumentSetup.TechnicalPoint.PointRole.IsLessThan(PointRole.GNSSMeasuredPP) && !instrumentSetup.TechnicalPoint.IsIdentical(technicalPoint))))
                        {
                            var previousInstrumentSetup = instrumentSetup.Clone();
                            instrumentSetup.TechnicalPoint = technicalPoint;
                            operation.Embed(operationUnit, Operation.Factory.NewModifyOperation(previousInstrumentSetup, instrumentSetup));
                            // Rebuilt after the embed so later lookups return the setup just
                            // modified.
                            modifiedInstrumentSetups = operationUnit.ModifiedEntities.OfType<GNSSInstrumentSetupEntity>().ToEntityDictionary();
                            continue;
                        }

                        // An entity point is put directly; a non-entity point lives inside its
                        // setup, so the setup is cloned if read-only, given the point and put
                        // instead.
                        if (technicalPoint is Entity)
                            operationUnit.Put(technicalPoint.EntityInstance());
                        else if (gnssPosition.Source is GNSSInstrumentSetupEntity setupEntity)
                        {
                            setupEntity = setupEntity.CloneIfReadOnly();
                            setupEntity.TechnicalPoint = technicalPoint;
                            operationUnit.Put(setupEntity);
                        }
                    }
                    else if ((filter & StoreProcessingResultFilter.ExcludeVirtualPositions) != StoreProcessingResultFilter.ExcludeVirtualPositions)
                    {
                        // Virtual SPP positions, stored unless ExcludeVirtualPositions is set,
                        // become measurements of the dynamic chain of their setup interval's
                        // track; positions without an entity track are ignored.
                        var track = gnssPosition.SourceGNSSInstrumentSetup()?.Interval?.Track;
                        if (track is Entity)
                        {
                            // On a track change the chain is searched first among chains taken in
                            // this call, then among existing dynamic chains, which are cloned if
                            // read-only and registered for storing.
                            if (dynamicChain is null || !track.IsIdentical(dynamicChain.Track))
                            {
                                dynamicChain = null;
                                if (!trackToChainToStore.TryGetValue(track, out dynamicChain) && trackToChain.Value.TryGetValue(track, out dynamicChain))
                                {
                                    dynamicChain = dynamicChain.CloneIfReadOnly();
                                    trackToChainToStore.Add(track, dynamicChain);
                                }

                                // With no chain found, a new dynamic chain is created with no
                                // measurement lookup; otherwise its measurements are indexed by
                                // start of occupation so a repeated run updates them in place.
                                if (dynamicChain is null)
                                {
                                    dynamicChain = new GNSSChain { Track = track, ChainKind = GNSSChainKind.Dynamic, DataSource = track.DataSource, };
                                    dynamicMeasurements = null;
                                    trackToChainToStore.Add(dynamicChain.Track, dynamicChain);
                                }
                                else
                                    dynamicMeasurements = dynamicChain.Positions.ToDictionaryDistinct(m => m.StartOfOccupation);
                            }

                            // A measurement with the same start of occupation is overwritten,
                            // otherwise a new one is filled; here the vector components come from
                            // the position's X, Y and Z.
                            if (dynamicMeasurements is null || !dynamicMeasurements.TryGetValue(gnssPosition.StartOfOccupation, out IGNSSMeasurement gnssMeasurement))
                                gnssMeasurement = new GNSSMeasurement();
                            gnssMeasurement.DateTime = gnssPosition.DateTime;
                            gnssMeasurement.MeasurementFlags = gnssPosition.MeasurementFlags;
                            gnssMeasurement.StartOfOccupation = gnssPosition.StartOfOccupation;
                            gnssMeasurement.DX = gnssPosition.X;
                            gnssMeasurement.DY = gnssPosition.Y;
                            gnssMeasurement.DZ = gnssPosition.Z;
                            gnssMeasurement.Quality = gnssPosition.Quality;
                            gnssMeasurement.BaselineFlags = gnssPosition.BaselineFlags;
                            gnssMeasurement.SystemUsed = gnssPosition.SystemUsed;
                            gnssMeasurement.SystemUsedToFix = gnssPosition.SystemUsedToFix;
                            gnssMeasurement.PositionKind = gnssPosition.PositionKind;
                            gnssMeasurement.FrequencyBand = gnssPosition.FrequencyBand;

                            // A measurement without a processing result is new and is added to the
                            // chain only then; an existing one keeps its place and its previous
                            // result ID is recorded.
                            if (!(gnssMeasurement.GNSSProcessingResult is IGNSSProcessingMeasurementResult gnssProcessingMeasurementResult))
                            {
                                gnssMeasurement.GNSSProcessingResult = gnssProcessingMeasurementResult = new GNSSProcessingMeasurementResult();
                                dynamicChain.Positions.Add(gnssMeasurement);
                            }
                            else
                                gnssProcessingResultsToUpdate.Add(gnssProcessingMeasurementResult.Result);
                            gnssProcessingMeasurementResult.Result = gnssProcessingResult.Id;
                            gnssProcessingMeasurementResult.PositionId = gnssPosition.PositionId;
                        }
                    }
                }
                else if (gnssPosition.Source is GNSSInstrumentSetupEntity)
                {
                    // Baselines and moving positions are stored unless ExcludeBaselines is set;
                    // positions flagged ModifiedToFixAntennaHeight are stored even then.
                    if ((filter & StoreProcessingResultFilter.ExcludeBaselines) != StoreProcessingResultFilter.ExcludeBaselines || (gnssPosition.BaselineFlags & GNSSBaselineFlags.ModifiedToFixAntennaHeight) == GNSSBaselineFlags.ModifiedToFixAntennaHeight)
                    {
                        if (gnssPosition.IsBaseline())
                        {
                            GNSSBaseline gnssBaseline = null;
                            GNSSBaseline existingGnssBaseline = null;
                            var existingGnssBaselineExists = false;
                            ITechnicalPoint targetTechnicalPoint = null;
                            // Only an entity target can already have baselines, so the reverse
                            // deletion and the reuse of an existing baseline are limited to this
                            // case.
                            if (gnssPosition.Target is Entity)
                            {
                                // Existing baselines running from the target back to this source
                                // are deleted through an embedded operation, leaving one direction
                                // per pair.
                                var reverseBaselines = queryCache.SetupToGNSSBaseline[gnssPosition.TargetGNSSInstrumentSetup()].Where(bl => gnssPosition.Source.IsIdentical(bl.TargetGNSSInstrumentSetup())).ToArray();
                                if (reverseBaselines.Any())
                                {
                                    operation.Embed(operationUnit, Operation.Factory.NewDeleteOperation(reverseBaselines));
                                    modifiedInstrumentSetups = operationUnit.ModifiedEntities.OfType<GNSSInstrumentSetupEntity>().ToEntityDictionary();
                                }

                                // Looks up an existing baseline from this source to the same
                                // target through the per-source cache.
                                existingGnssBaselineExists = baselineInstrumentSetupsForSetup.GetOrAdd(gnssPosition.Source, s =>
                                {
                                    IEnumerable<GNSSBaseline> baselines = queryCache.SetupToGNSSBaseline[s].Where(bl => !bl.TargetGNSSInstrumentSetup().IsTransientNoThrow());
                                    return baselines.ToEntityDictionary(bl => (IGNSSInstrumentSetup)bl.TargetGNSSInstrumentSetup());
                                }).TryGetValue(gnssPosition.TargetGNSSInstrumentSetup(), out existingGnssBaseline);

                                if (existingGnssBaselineExists)
                                {
                                    var clonedSourceSetup = existingGnssBaseline.Source.Clone();
                                    var clonedTargetSetup = existingGnssBaseline.Target.Clone();
                                    // If the existing baseline's ends cannot be cloned, the
                                    // position is skipped.
                                    if (clonedSourceSetup is null || clonedTargetSetup is null)
                                        continue;
                                    // A new baseline is built from the kernel values with the
                                    // cloned ends, then the Entity-level state of the existing
                                    // baseline is copied onto it.
                                    gnssBaseline = new GNSSBaseline((GNSSBaseline)gnssPosition) { Source = clonedSourceSetup, Target = clonedTargetSetup };
                                    CloneFactory.Default.PartialCopyFrom<Entity>(gnssBaseline, existingGnssBaseline);
                                }
                            }

                            // No reusable baseline, so one is built from the current setups.
                            if (gnssBaseline is null)
                            {
                                if (!modifiedInstrumentSetups.TryGetValue(gnssPosition.Source.Id(), out var source))
                                    source = queryCache.GNSSInstrumentSetups.Find(gnssPosition.Source.Id()).Clone();

                                if (!source.AbstractPoint().IsTransient())
                                {
                                    // The source setup is pointed at the best point for its
                                    // abstract point, which may be a target point recorded by an
                                    // earlier baseline; the change is embedded only when the point
                                    // differs.
                                    sourceTechnicalPoint = setup2SetupTechnicalPoint.GetOrAdd(source, _ => FindTechnicalPointForSetup(source));
                                    if (!source.TechnicalPoint.IsIdentical(sourceTechnicalPoint))
                                    {
                                        var previousSource = source.Clone();
                                        source.TechnicalPoint = sourceTechnicalPoint;
                                        operation.Embed(operationUnit, Operation.Factory.NewModifyOperation(previousSource.Entity(), source.Entity()));
                                        modifiedInstrumentSetups = operationUnit.ModifiedEntities.OfType<GNSSInstrumentSetupEntity>().ToEntityDictionary();
                                    }
                                }

                                if (!modifiedInstrumentSetups.TryGetValue(gnssPosition.TargetGNSSInstrumentSetup().Id(), out var target))
                                    target = queryCache.GNSSInstrumentSetups.Find(gnssPosition.Target.Id()).Clone();

                                // A position whose setups are found neither in the unit nor in the
                                // query cache is skipped.
                                if (source is null || target is null)
                                    continue;

                                // Setup and source technical points already removed in this unit
                                // are reset on both setups so the stored baseline keeps no
                                // reference to them.
                                if (source.SetupTechnicalPoint is Entity && !source.SetupTechnicalPoint.IsTransient() && operationUnit.IsRemovedEntity(source.SetupTechnicalPoint))
                                    source.ResetSetupTechnicalPoint();

                                if (source.SourceTechnicalPoint is Entity && !source.SourceTechnicalPoint.IsTransient() && operationUnit.IsRemovedEntity(source.SourceTechnicalPoint))
                                    source.ResetSourceTechnicalPoint();

                                if (target.SetupTechnicalPoint is Entity && !target.SetupTechnicalPoint.IsTransient() && operationUnit.IsRemovedEntity(target.SetupTechnicalPoint))
                                    target.ResetSetupTechnicalPoint();

                                if (target.SourceTechnicalPoint is Entity && !target.SourceTechnicalPoint.IsTransient() && operationUnit.IsRemovedEntity(target.SourceTechnicalPoint))
                                    target.ResetSourceTechnicalPoint();

                                // The target carries a clone of the target setup's point, made
                                // transient when it is an entity, so it is handled as not yet
                                // persisted.
                                var gb = new GNSSBaseline((GNSSBaseline)gnssPosition) { Source = source, Target = new GNSSTarget { InstrumentSetup = target, TechnicalPoint = target.TechnicalPoint.Clone() } };
                                gnssBaseline = gb;
                                targetTechnicalPoint = gnssBaseline.TargetTechnicalPoint();
                                if (targetTechnicalPoint is Entity)
                                    targetTechnicalPoint.MakeTransient();
                            }

                            // The target takes the baseline's time.
                            gnssBaseline.Target.DateTime = gnssBaseline.DateTime;
                            var sourceInstrumentSetup = gnssBaseline.SourceGNSSInstrumentSetup();
                            var targetSetup = gnssBaseline.TargetGNSSInstrumentSetup();
                            sourceTechnicalPoint = gnssBaseline.SourceTechnicalPoint();
                            // Missing source point: the position's own source point is used and
                            // made transient.
                            if (sourceTechnicalPoint is null)
                            {
                                sourceTechnicalPoint = gnssBaseline.Source.TechnicalPoint = gnssPosition.SourceTechnicalPoint();
                                sourceTechnicalPoint.MakeTransient();
                            }
                            VirtualGNSSBaseline rtkBaseline = null;
                            targetTechnicalPoint = gnssBaseline.TargetTechnicalPoint();
                            // Missing target point: the position's target point is used and made
                            // transient; if that is missing too, a point is created with a new
                            // abstract point from CreatePointId and given to the target setup when
                            // the setup has none.
                            if (targetTechnicalPoint is null)
                            {
                                targetTechnicalPoint = gnssBaseline.Target.TechnicalPoint = gnssPosition.TargetTechnicalPoint();
                                if (targetTechnicalPoint is null)
                                {
                                    targetTechnicalPoint = gnssBaseline.Target.TechnicalPoint = gnssPosition.CreateTechnicalPoint();
                                    targetTechnicalPoint.AbstractPoint = new AbstractPoint(gnssPosition.CreatePointId());
                                    if (targetSetup.TechnicalPoint == null)
                                    {
                                        targetSetup.TechnicalPoint = targetTechnicalPoint;
                                    }
                                }
                                else
                                    targetTechnicalPoint.MakeTransient();
                            }
                            else if (existingGnssBaselineExists)
                            {
                                // For a reused baseline, a target point that is not GNSS-measured
                                // is cloned and made transient, leaving the existing point
                                // unchanged; an RTK point is recorded as the target setup's source
                                // technical point.
                                if (!targetTechnicalPoint.IsGnssMeasured())
                                {
                                    targetTechnicalPoint = gnssBaseline.Target.TechnicalPoint = targetTechnicalPoint.Clone();
                                    targetTechnicalPoint.MakeTransient();
                                }
                                else if (targetTechnicalPoint.IsGnssMeasuredRTK())
                                    (targetSetup as GNSSInstrumentSetupEntity)?.UpdateSourceTechnicalPoint(targetTechnicalPoint);
                                // A reused baseline with no processing result that is virtual or
                                // ends at an RTK point is kept as a VirtualGNSSBaseline with plain
                                // setup copies and attached below as the RTK baseline of the new
                                // result.
                                if (existingGnssBaseline.GNSSProcessingResult == null)
                                {
                                    if ((existingGnssBaseline.BaselineFlags & GNSSBaselineFlags.Virtual) > 0 || targetTechnicalPoint.IsGnssMeasuredRTK())
                                    {
                                        rtkBaseline = new VirtualGNSSBaseline((IGNSSBaseline)existingGnssBaseline);
                                        rtkBaseline.BaselineFlags |= GNSSBaselineFlags.Virtual;
                                        rtkBaseline.Source = new GNSSInstrumentSetup(existingGnssBaseline.SourceGNSSInstrumentSetup());
                                        rtkBaseline.Target = new GNSSInstrumentSetup(existingGnssBaseline.TargetGNSSInstrumentSetup());
                                    }
                                }
                            }

                            // Both ends need a point; otherwise nothing for this baseline is
                            // written.
                            if (sourceTechnicalPoint != null && targetTechnicalPoint != null)
                            {
                                targetTechnicalPoint.DateTime = gnssPosition.DateTime;
                                targetTechnicalPoint.PointRole = gnssPosition.EstablishPostProcessedPointRole();
                                targetTechnicalPoint.AveragingUsage = AveragingUsage.Automatically;
                                targetTechnicalPoint.AdjustedResult = null;
                                targetTechnicalPoint.PointFlags = 0;
                                targetTechnicalPoint.Info = null;
                                targetTechnicalPoint.GNSSPppMeasurementInfo = null;

                                // The target position is created if missing and first set to the
                                // kernel's absolute coordinates.
                                var coordinate = targetTechnicalPoint.Position ??= new Position();
                                coordinate.CRS = CoordinateReferenceSystem.WGS84Cartesian;
                                coordinate.X = gnssPosition.X;
                                coordinate.Y = gnssPosition.Y;
                                coordinate.Z = gnssPosition.Z;
                                coordinate.Quality = ((GNSSMeasurementEntity)gnssPosition).Quality.CloneIfReadOnly();

                                // If the source point's position can be brought into WGS84
                                // Cartesian, the target is recomputed as source plus baseline
                                // vector, so it follows the source's current coordinates; when the
                                // transformation yields null the absolute coordinates stay.
                                var position = Extensions.ToCRS(
                                    operationUnit.TransformationSetProvider,
                                    ((IGroupable)sourceTechnicalPoint).DataSource,
                                    new Position(sourceTechnicalPoint.Position),
                                    CoordinateReferenceSystem.WGS84Cartesian,
                                    false);

                                if (position is not null)
                                {
                                    coordinate.X = position.X + ((GNSSMeasurementEntity)gnssPosition).DX;
                                    coordinate.Y = position.Y + ((GNSSMeasurementEntity)gnssPosition).DY;
                                    coordinate.Z = position.Z + ((GNSSMeasurementEntity)gnssPosition).DZ;
                                }

                                // Antenna height correction: distance compares the source heights
                                // and the next line the target heights, each as stored minus
                                // processed. Example: source stored 1.60 m and processed 1.50 m
                                // gives 0.10, target 2.00 and 2.00 gives 0, so delta is 0.10 and
                                // the target height rises by 0.10 m.
                                var distance = setup2Distance.GetOrAdd(gnssBaseline.Source, _ => sourceInstrumentSetup.TrueVerticalAntennaHeight(Double.NaN) - gnssPosition.SourceGNSSInstrumentSetup().TrueVerticalAntennaHeight(Double.NaN));
                                var targetVerticalAntennaHeight = targetSetup.TrueVerticalAntennaHeight(Double.NaN) - gnssPosition.TargetGNSSInstrumentSetup().TrueVerticalAntennaHeight(Double.NaN);
                                var delta = distance - targetVerticalAntennaHeight;
                                // The shift is applied to the ellipsoidal height and converted
                                // back; when the source position is known, the baseline vector is
                                // recomputed from the shifted target. A NaN or almost-zero delta
                                // leaves the coordinates unchanged.
                                if (!Double.IsNaN(delta) && !MathPrecision.AlmostZero(delta))
                                {
                                    coordinate.ConvertWGS84CartesianToEllipsoidal();
                                    coordinate.Z += delta;
                                    coordinate.ConvertWGS84EllipsoidalToCartesian();

                                    if (position is not null)
                                    {
                                        ((GNSSMeasurementEntity)gnssBaseline).DX = coordinate.X - position.X;
                                        ((GNSSMeasurementEntity)gnssBaseline).DY = coordinate.Y - position.Y;
                                        ((GNSSMeasurementEntity)gnssBaseline).DZ = coordinate.Z - position.Z;
                                    }
                                }
                                // The target point ends in ellipsoidal form on every path through
                                // this block.
                                coordinate.ConvertWGS84CartesianToEllipsoidal();

                                // Point and measurement results are attached as in the SPP branch,
                                // recording any displaced result IDs.
                                if (!(targetTechnicalPoint.GNSSProcessingResult is IGNSSProcessingPointResult gnssProcessingPointResult))
                                    targetTechnicalPoint.GNSSProcessingResult = gnssProcessingPointResult = new GNSSProcessingPointResult();
                                else
                                    gnssProcessingResultsToUpdate.Add(gnssProcessingPointResult.Result);

                                gnssProcessingPointResult.Result = gnssProcessingResult.Id;
                                gnssProcessingPointResult.PositionId = gnssPosition.PositionId;

                                if (!(gnssBaseline.GNSSProcessingResult is IGNSSProcessingMeasurementResult gnssProcessingMeasurementResult))
                                    gnssBaseline.GNSSProcessingResult = gnssProcessingMeasurementResult = new GNSSProcessingMeasurementResult();
                                else
                                    gnssProcessingResultsToUpdate.Add(gnssProcessingMeasurementResult.Result);
                                gnssProcessingMeasurementResult.Result = gnssProcessingResult.Id;
                                gnssProcessingMeasurementResult.PositionId = gnssPosition.PositionId;
                                // Null unless a virtual or RTK baseline was replaced above.
                                gnssProcessingMeasurementResult.RtkBaseline = rtkBaseline;

                                if (queryCache.GNSSInstrumentSetupToCameraPoseImages[targetSetup].Count > 0) targetTechnicalPoint.PointFlags |= TechnicalPointFlags.InCameraReplacementGroup;

                                // An entity target point is assigned to the target setup when the
                                // setup has no point, a point ranked below GNSSMeasuredPP or an
                                // RTK point, and only if the setup is not a SetupEntity or the
                                // query cache reports the source setup's point as independent from
                                // it.
                                if (targetTechnicalPoint is Entity)
                                {
                                    var technicalPoint = targetSetup.TechnicalPoint;
                                    if (technicalPoint is null || technicalPoint.PointRole.IsLessThan(PointRole.GNSSMeasuredPP) || technicalPoint.IsGnssMeasuredRTK())
                                    {
                                        if (!targetSetup.TechnicalPoint.IsIdentical(targetTechnicalPoint))
                                        {
                                            if (!(targetSetup is SetupEntity) || queryCache.IsTechnicalPointIndependentFromSetup(sourceInstrumentSetup.TechnicalPoint, (SetupEntity)targetSetup))
                                            {
                                                var previousTargetSetup = targetSetup.Clone();
                                                targetSetup.TechnicalPoint = targetTechnicalPoint;
                                                operation.Embed(operationUnit, Operation.Factory.NewModifyOperation(previousTargetSetup.Entity(), targetSetup.Entity()));
                                                modifiedInstrumentSetups = operationUnit.ModifiedEntities.OfType<GNSSInstrumentSetupEntity>().ToEntityDictionary();
                                            }
                                        }
                                    }
                                }

                                // Rover info is cleared on the target setup now that it holds a
                                // processed result.
                                targetSetup.RtkRoverInfo = null;

                                // The target point is put on its own here only when it is also the
                                // target setup's source technical point; a non-entity point is
                                // stored through its setup instead.
                                if (targetTechnicalPoint.IsIdentical(gnssBaseline.TargetGNSSInstrumentSetup()?.SourceTechnicalPoint))
                                    operationUnit.Put((Entity)targetTechnicalPoint);
                                if (!(targetTechnicalPoint is Entity))
                                {
                                    targetSetup.TechnicalPoint = targetTechnicalPoint;
                                    operationUnit.Put(targetSetup.EntityInstance());
                                }
                                // Records the target point so later baselines from this setup or
                                // point ID can take it as their source.
                                operationUnit.Put(gnssBaseline);
                                baselineTargetInstrumentSetupTechnicalPoint.TryAdd(targetSetup, targetTechnicalPoint);
                                baselineTargetPointIdTechnicalPoint.TryAdd(targetSetup.PointId(), targetTechnicalPoint);
                            }
                        }
                        else if (gnssPosition.IsMoving())
                        {
                            // Moving positions become measurements of a virtual chain keyed by
                            // source setup and the target interval's track; positions without an
                            // entity track are ignored.
                            var interval = gnssPosition.TargetGNSSInstrumentSetup()?.Interval;
                            var track = interval?.Track;
                            if (track is Entity)
                            {
                                // On a change of track or reference the chain is searched first
                                // among chains taken in this call, then among existing chains,
                                // which are cloned if read-only and registered.
                                if (chain == null || !track.IsIdentical(chain.Track) || !chain.Reference.IsIdentical(gnssPosition.Source))
                                {
                                    chain = null;
                                    if (!chainsToStore.TryGetValue(gnssPosition.Source, out var trackToChainEntityDictionary) ||
                                        !trackToChainEntityDictionary.TryGetValue(track, out chain))
                                    {
                                        if (chains.Value.TryGetValue(gnssPosition.Source, out var existingTrackToChainEntityDictionary) &&
                                            existingTrackToChainEntityDictionary.TryGetValue(track, out chain))
                                        {
                                            if (trackToChainEntityDictionary == null)
                                                chainsToStore.Add(gnssPosition.Source, trackToChainEntityDictionary = new EntityDictionary<IGNSSTrack, GNSSChain>());
                                            chain = chain.CloneIfReadOnly();
                                            trackToChainEntityDictionary.Add(track, chain);
                                        }
                                        else if (chains.Value.Count > 0 && ContainsVirtualTechnicalPointTargets(queryCache, track))
                                        {
                                            foreach (var trackToChainEntityDictionaryIgn in chains.Value.Values)
                                            {
                                                if (trackToChainEntityDictionaryIgn.TryGetValue(track, out chain))
                                                {
                                                    trackToChainEntityDictionaryIgn.Remove(track);
                                                    operationUnit.Remove(chain);
                                                    chain = null;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // New virtual chain: the source setup gets its best point from
                                    // FindSetupTechnicalPoint, then the chain is registered for
                                    // storing with empty lookups.
                                    if (chain is null)
                                    {
                                        if (!modifiedInstrumentSetups.TryGetValue(gnssPosition.Source.Id(), out var source))
                                            source = queryCache.GNSSInstrumentSetups.Find(gnssPosition.Source.Id()).Clone();

                                        if (!source.AbstractPoint().IsTransient())
                                        {
                                            sourceTechnicalPoint = setup2SetupTechnicalPoint.GetOrAdd(source, _ => FindSetupTechnicalPoint(source));
                                            if (!source.TechnicalPoint.IsIdentical(sourceTechnicalPoint))
                                            {
                                                var previousSource = source.Clone();
                                                source.TechnicalPoint = sourceTechnicalPoint;
                                                operation.Embed(operationUnit, Operation.Factory.NewModifyOperation(previousSource.Entity(), source.Entity()));
                                                modifiedInstrumentSetups = operationUnit.ModifiedEntities.OfType<GNSSInstrumentSetupEntity>().ToEntityDictionary();
                                            }
                                        }

                                        // Skipped when the source setup cannot be found.
                                        if (source is null)
                                            continue;

                                        chain = new GNSSChain { Reference = source, Track = track, ChainKind = GNSSChainKind.Virtual, DataSource = track.DataSource, };
                                        gnssMeasurements = null;
                                        gnssBaselineResults = null;
                                        if (!chainsToStore.TryGetValue(gnssPosition.Source, out trackToChainEntityDictionary))
                                        {
                                            chainsToStore.Add(chain.Reference, trackToChainEntityDictionary = new EntityDictionary<IGNSSTrack, GNSSChain>());
                                        }
                                        trackToChainEntityDictionary.Add(chain.Track, chain);
                                    }
                                    else
                                    {
                                        // Existing chain: its measurements are indexed by start of
                                        // occupation, the reference's point (or the position's
                                        // own, made transient) becomes the source point, and
                                        // baselines from this reference to plain setup targets are
                                        // mapped by processing result.
                                        gnssMeasurements = chain.Positions.ToDictionaryDistinct(m => m.StartOfOccupation);
                                        sourceTechnicalPoint = chain.Reference?.TechnicalPoint;
                                        if (sourceTechnicalPoint is null)
                                        {
                                            sourceTechnicalPoint = chain.Reference.TechnicalPoint = gnssPosition.SourceTechnicalPoint();
                                            sourceTechnicalPoint.MakeTransient();
                                        }
                                        gnssBaselineResults = queryCache.GNSSBaselines.Where(bl => bl.GNSSProcessingResult != null && bl.Source.IsIdentical(chain.Reference) && bl.Target is GNSSInstrumentSetup).ToDictionary(bl => bl.GNSSProcessingResult, GNSSProcessingMeasurementResultComparer.Instance);
                                    }
                                }

                                // As in the dynamic case, a measurement with the same start of
                                // occupation is reused; here the vector comes from DX, DY and DZ.
                                if (gnssMeasurements == null || !gnssMeasurements.TryGetValue(gnssPosition.StartOfOccupation, out var gnssMeasurement2))
                                    gnssMeasurement2 = new GNSSMeasurement();
                                gnssMeasurement2.DateTime = gnssPosition.DateTime;
                                gnssMeasurement2.MeasurementFlags = gnssPosition.MeasurementFlags;
                                gnssMeasurement2.StartOfOccupation = ((GNSSMeasurementEntity)gnssPosition).StartOfOccupation;
                                gnssMeasurement2.DX = ((GNSSMeasurementEntity)gnssPosition).DX;
                                gnssMeasurement2.DY = ((GNSSMeasurementEntity)gnssPosition).DY;
                                gnssMeasurement2.DZ = ((GNSSMeasurementEntity)gnssPosition).DZ;
                                gnssMeasurement2.Quality = ((GNSSMeasurementEntity)gnssPosition).Quality;
                                gnssMeasurement2.BaselineFlags = ((GNSSMeasurementEntity)gnssPosition).BaselineFlags;
                                gnssMeasurement2.SystemUsed = ((GNSSMeasurementEntity)gnssPosition).SystemUsed;
                                gnssMeasurement2.SystemUsedToFix = ((GNSSMeasurementEntity)gnssPosition).SystemUsedToFix;
                                gnssMeasurement2.PositionKind = ((GNSSMeasurementEntity)gnssPosition).PositionKind;
                                gnssMeasurement2.FrequencyBand = ((GNSSMeasurementEntity)gnssPosition).FrequencyBand;

                                var sourceInstrumentSetup = chain.Reference;

                                // Without a source point the measurement is neither added nor
                                // updated.
                                if (sourceTechnicalPoint != null)
                                {
                                    // Same correction as for baselines, except that the target
                                    // height comes from the interval instead of a setup.
                                    var distance = setup2Distance.GetOrAdd(sourceInstrumentSetup, _ => sourceInstrumentSetup.TrueVerticalAntennaHeight(Double.NaN) - gnssPosition.SourceGNSSInstrumentSetup().TrueVerticalAntennaHeight(Double.NaN));
                                    var targetVerticalAntennaHeight = interval.TrueVerticalAntennaHeight(Double.NaN) - gnssPosition.TargetGNSSInstrumentSetup().TrueVerticalAntennaHeight(Double.NaN);
                                    var delta = distance - targetVerticalAntennaHeight;

                                    // Absolute kernel coordinates; they are replaced by source
                                    // plus vector only when a correction is needed and the source
                                    // position can be transformed.
                                    Position targetCoordinates = new()
                                    {
                                        CRS = CoordinateReferenceSystem.WGS84Cartesian,
                                        X = gnssPosition.X,
                                        Y = gnssPosition.Y,
                                        Z = gnssPosition.Z
                                    };
                                    if (!Double.IsNaN(delta) && !MathPrecision.AlmostZero(delta))
                                    {
                                        var position = Extensions.ToCRS(
                                        operationUnit.TransformationSetProvider,
                                        ((IGroupable)sourceTechnicalPoint).DataSource,
                                        new Position(sourceTechnicalPoint.Position),
                                        CoordinateReferenceSystem.WGS84Cartesian,
                                        false);

                                        if (position is not null)
                                        {
                                            targetCoordinates.X = position.X + gnssPosition.DX;
                                            targetCoordinates.Y = position.Y + gnssPosition.DY;
                                            targetCoordinates.Z = position.Z + gnssPosition.DZ;
                                        }

                                        targetCoordinates.ConvertWGS84CartesianToEllipsoidal();
                                        targetCoordinates.Z += delta;
                                        targetCoordinates.ConvertWGS84EllipsoidalToCartesian();

                                        if (position is not null)
                                        {
                                            gnssMeasurement2.DX = targetCoordinates.X - position.X;
                                            gnssMeasurement2.DY = targetCoordinates.Y - position.Y;
                                            gnssMeasurement2.DZ = targetCoordinates.Z - position.Z;
                                        }
                                    }

                                    // A new measurement is added to the chain. For an existing one
                                    // the baseline lookup runs before Result and PositionId are
                                    // overwritten below, so it sees the previous result; a
                                    // matching baseline has its target point moved to the
                                    // corrected coordinates.
                                    if (!(gnssMeasurement2.GNSSProcessingResult is IGNSSProcessingMeasurementResult gnssProcessingMeasurementResult))
                                    {
                                        gnssMeasurement2.GNSSProcessingResult = gnssProcessingMeasurementResult = new GNSSProcessingMeasurementResult();
                                        chain.Positions.Add(gnssMeasurement2);
                                    }
                                    else
                                    {
                                        gnssProcessingResultsToUpdate.Add(gnssProcessingMeasurementResult.Result);
                                        if (gnssBaselineResults != null && gnssBaselineResults.TryGetValue(gnssMeasurement2.GNSSProcessingResult, out var gnssBaseline))
                                        {
                                            var rtkVectorTargetTechnicalPoint = operationUnit.GetWritableClone(gnssBaseline.TargetTechnicalPoint());
                                            rtkVectorTargetTechnicalPoint.Position = targetCoordinates;
                                            operationUnit.Put(rtkVectorTargetTechnicalPoint.Entity());
                                        }
                                    }
                                    gnssProcessingMeasurementResult.Result = gnssProcessingResult.Id;
                                    gnssProcessingMeasurementResult.PositionId = gnssPosition.PositionId;
                                }
                            }
                        }
                    }
                }
            }

            // Tracks already stored for a reference chain whose track has non-entity setup points.
            var tracks = new EntitySet<IGNSSTrack>();

            // Virtual chains are visited first, then dynamic chains.
            foreach (var source in chainsToStore.Values.SelectMany(dict => dict.Values).Concat(trackToChainToStore.Values))
            {
                if (!source.IsTransient())
                {
                    // Persisted chains get their measurements sorted by start of occupation, since
                    // new measurements are appended at the end.
                    source.Positions.Sort(GNSSMeasurementStartOfOccupationComparer.Instance);
                }

                // For tracks with non-entity setup points only the first reference chain is put;
                // later ones for the same track are skipped.
                if (source.Reference is not null && ContainsVirtualTechnicalPointTargets(queryCache, source.Track) && !tracks.Add(source.Track))
                {
                    continue;
                }
                operationUnit.Put(source);
            }

            // Each setup modified in the unit whose point is now post-processed hands that point
            // to the other GNSS setups on the same abstract point that pass
            // NeedsInstrumentSetupUpdate. The snapshot is not rebuilt inside this loop.
            foreach (var setupWithModifiedTechnicalPoint in modifiedInstrumentSetups.Values.Where(r => r.TechnicalPoint.IsGnssMeasuredPP()))
            {
                foreach (var setup in queryCache.AbstractPointToTechnicalPoints[setupWithModifiedTechnicalPoint.AbstractPoint()]
                .SelectMany(tp => queryCache.TechnicalPointToGNSSInstrumentSetup[tp])
                .Where(i => NeedsInstrumentSetupUpdate(i)))
                {
                    var clonedSetup = setup.Clone();
                    clonedSetup.TechnicalPoint = setupWithModifiedTechnicalPoint.TechnicalPoint;
                    operation.Embed(operationUnit, Operation.Factory.NewModifyOperation(setup, clonedSetup));
                }
            }

            // Puts again each processing result in the query cache that lost a point or
            // measurement result during this call.
            foreach (var gnssProcessingResultToUpdate in queryCache.GNSSProcessingResults.Where(r => gnssProcessingResultsToUpdate.Contains(r.Id)))
            {
                operationUnit.Put(gnssProcessingResultToUpdate);
            }

            // Chooses the source point for a new baseline: starts with the setup's own point,
            // prefers a higher-ranked target point recorded by an earlier baseline (by setup, else
            // by point ID), then scans the points of the same abstract point.
            ITechnicalPoint FindTechnicalPointForSetup(GNSSInstrumentSetupEntity setupEntity)
            {
                ITechnicalPoint result = setupEntity.TechnicalPoint;
                if (baselineTargetInstrumentSetupTechnicalPoint.TryGetValue(setupEntity, out var baselineTechnicalPoint) && (result is null || result.PointRole.IsLessThan(baselineTechnicalPoint.PointRole)))
                    result = baselineTechnicalPoint;
                else if (baselineTargetPointIdTechnicalPoint.TryGetValue(setupEntity.PointId(), out baselineTechnicalPoint) && (result is null || result.PointRole.IsLessThan(baselineTechnicalPoint.PointRole)))
                    result = baselineTechnicalPoint;

                // Candidates must not be removed in this unit, must belong to a GNSS instrument
                // setup and must transform to WGS84 Cartesian; a candidate wins only when it ranks
                // strictly higher, so on ties the earlier choice stays.
                foreach (var candidate in queryCache.AbstractPointToTechnicalPoints[setupEntity.AbstractPoint()].Where(tp => !operationUnit.IsRemovedEntity(tp) && queryCache.TechnicalPointToSetup[tp].OfType<IGNSSInstrumentSetup>().Any()))
                {
                    if (Extensions.ToCRS(operationUnit.TransformationSetProvider, candidate.DataSource, new Position(candidate.Position), CoordinateReferenceSystem.WGS84Cartesian, false) == null)
                        continue;
                    if (result is null || result.PointRole.IsLessThan(candidate.PointRole))
                        result = candidate;
                }
                return result;
            }

            // Moving-branch variant with no starting point, no recorded baseline targets and no
            // removal check; returns null when no candidate qualifies.
            ITechnicalPoint FindSetupTechnicalPoint(GNSSInstrumentSetupEntity setupEntity)
            {
                ITechnicalPoint result = null;
                foreach (var candidate in queryCache.AbstractPointToTechnicalPoints[setupEntity.AbstractPoint()].Where(tp => queryCache.TechnicalPointToSetup[tp].OfType<IGNSSInstrumentSetup>().Any()))
                {
                    if (Extensions.ToCRS(operationUnit.TransformationSetProvider, candidate.DataSource, new Position(candidate.Position), CoordinateReferenceSystem.WGS84Cartesian, false) == null)
                        continue;
                    if (result is null || result.PointRole.IsLessThan(candidate.PointRole))
                        result = candidate;
                }
                return result;
            }

            // True only for a setup with an interval track that is not already modified, whose
            // interval is questioned, whose track has at most one interval and whose point ranks
            // below Adjusted.
            Boolean NeedsInstrumentSetupUpdate(IGNSSInstrumentSetup gnssInstrumentSetup)
            {
                return gnssInstrumentSetup != null
                    && gnssInstrumentSetup.Interval?.Track != null
                    && !modifiedInstrumentSetups.ContainsKey(gnssInstrumentSetup.Id())
                    && gnssInstrumentSetup.Interval.OccupationKind == OccupationKind.Questioned
                    && queryCache.GNSSTrackToGNSSIntervals[gnssInstrumentSetup.Interval.Track].Count <= 1
                    && gnssInstrumentSetup.TechnicalPoint.PointRole.IsLessThan(PointRole.Adjusted);
            }
        }

        /// <summary>
        /// Without a position set, the whole kernel result is stored through the resolving
        /// overload; otherwise the kernel result is resolved here and only positions whose ID is in
        /// the set are passed on. Both calls use filter 0, so no exclusion flag applies.
        /// </summary>
        protected override void Execute(OperationUnit operationUnit)
        {
            if (gnssPositions == null)
            {
                StoreResult(operationUnit, this, gnssProcessingResult, filter: 0);
                return;
            }
            // Same silent return as StoreResult when no kernel result is available.
            if (!gnssProcessingResult.TryGetResult(operationUnit, out GNSSKernelResultGroup kernelResultGroup))
                return;
            StoreResult(operationUnit, this, gnssProcessingResult, kernelResultGroup.KernelResults.Where(kr => kr.Positions != null).SelectMany(kr => kr.Positions).Where(ContainsPosition), filter: 0);
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            // Requests a one-time compaction of the large object heap, which the forced full
            // collection that follows carries out.
            GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;

            GC.Collect();

            // Registers the GNSS entity types read by StoreResult with the operation's query
            // cache.
            this.QueryCache.AppendBatchQueryTypes(new[] { typeof(GNSSPosition), typeof(GNSSChain), typeof(GNSSInterval), typeof(GNSSTrack), typeof(GNSSProcessingResult), typeof(GNSSBaseline) });
        }

        /// <summary>
        /// True when any setup on the track holds a technical point that is not an Entity.
        /// </summary>
        static Boolean ContainsVirtualTechnicalPointTargets(IQueryCache queryCache, IGNSSTrack track) =>
            queryCache.GNSSTrackToGNSSInstrumentSetups[track].Any(s => s != null && s.TechnicalPoint is not Entity);

        /// <summary>
        /// Membership test against the position ID set; Execute uses it only when the set is not
        /// null.
        /// </summary>
        Boolean ContainsPosition(IGNSSPosition p) => gnssPositions.Contains(p.PositionId);
    }
}
