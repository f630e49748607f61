/*
 * Stores an adjustment result in the model held by an OperationUnit. Measurements and stations
 * from the kernel result are stamped with the result's Id, and their adjusted values are written
 * onto writable clones of the matching cached entities. Cached entities that no longer appear in
 * the result lose their adjusted values. Least-squares points are created, updated or deleted, and
 * TPS and GNSS setups are moved onto the stored points through embedded modify operations. Prepare
 * registers the entity types that StoreResult later reads from the QueryCache, and Execute goes
 * through the guarded three-argument StoreResult. Finally this result becomes the single cached
 * result flagged Latest.
 */
namespace Alrinor.Sprout.Operations.Adjustment
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Cache;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace.Cache;

    [Serializable]
    public sealed class StoreNetworkResultOperation : Operation
    {
        /// <summary>
        /// Holds the object returned by Clone in the constructor, not the caller's instance, under
        /// the data member name "ar".
        /// </summary>
        [DataMember(Name = "ar")]
        private AdjustmentResult adjustmentResult;

        public StoreNetworkResultOperation(AdjustmentResult adjustmentResult)
        {
            if (adjustmentResult == null)
            {
                throw new ArgumentNullException("adjustmentResult");
            }

            // Null is rejected before Clone is called, so construction never leaves this field
            // null.
            this.adjustmentResult = adjustmentResult.Clone();
        }

        public string AdjustmentResultName
        {
            get 
            {
                AdjustmentResult ar = this.adjustmentResult;
                // The getter still tolerates a null field and returns null instead of throwing.
                return (ar == null) ? null : ar.Name;
            }
        }

        public override string AuditLogEntryKind
        {
            get { return "StoreResult"; }
        }

        /// <summary>
        /// Guarded entry point: it throws on a null operation, a null result or a transient result,
        /// and returns silently, storing nothing, in the cases checked below.
        /// </summary>
        internal static void StoreResult(
            OperationUnit operationUnit, 
            Operation operation, 
            AdjustmentResult adjustmentResult)
        {
            if (operation == null)
            {
                throw new ArgumentNullException("operation");
            }

            if (adjustmentResult == null)
            {
                throw new ArgumentNullException("adjustmentResult");
            }

            // The result's Id is later written onto every measurement and station, so a result
            // that IsTransient reports as transient is refused.
            if (Model.MetadataProviderExtensions.IsTransient(adjustmentResult))
            {
                throw new ArgumentException(Resources.StoreNetworkResultOperation_InvalidIdentity_, "adjustmentResult");
            }

            // A NaN FTestValue or FTestLimit ends the call with no error and no change.
            if (double.IsNaN(adjustmentResult.Statistics.FTestValue))
            {
                return;
            }

            if (double.IsNaN(adjustmentResult.Statistics.FTestLimit))
            {
                return;
            }

            // A result already flagged Latest is skipped, so running Execute a second time on the
            // same instance does nothing after the first run sets the flag.
            if (adjustmentResult.Flags.HasFlag(AdjustmentResultFlags.Latest))
            {
                return;
            }

            AdjustmentKernelResult kernelResult;
            // If TryGetResult yields no kernel result, nothing is stored.
            if (!adjustmentResult.TryGetResult(operationUnit, out kernelResult))
            {
                return;
            }

            StoreResult(operationUnit, operation, adjustmentResult, kernelResult);
        }

        /// <summary>
        /// Core store path: it skips the NaN, Latest and TryGetResult checks of the overload above
        /// and trusts the kernel result it is given.
        /// </summary>
        internal static void StoreResult(OperationUnit operationUnit, Operation operation, AdjustmentResult adjustmentResult, AdjustmentKernelResult kernelResult)
        {
            // StoreContext keeps the sets that the predicate lambdas set further down capture, so
            // they stay reachable after this method returns.
            StoreNetworkResultOperation.StoreContext c = new StoreNetworkResultOperation.StoreContext();

            c.adjustmentResult = adjustmentResult;

            if (operation == null)
            {
                throw new ArgumentNullException("operation");
            }

            if (kernelResult == null)
            {
                throw new ArgumentNullException("kernelResult");
            }

            if (Model.MetadataProviderExtensions.IsTransient(c.adjustmentResult))
            {
                throw new ArgumentException(Resources.StoreNetworkResultOperation_InvalidIdentity_, "adjustmentResult");
            }

            // The cast requires the operation's QueryCache to be the concrete QueryCache filled by
            // the batch types that Prepare registers.
            c.queryCache = (QueryCache)operation.QueryCache;

            // erm maps cached measurements by entity id, and eaps maps abstract points by PointId;
            // LINQ ToDictionary throws if two abstract points share a PointId.
            var erm = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(c.queryCache.Measurements);
            var eaps = c.queryCache.AbstractPoints.ToDictionary(ap => ap.PointId);
            // ers is cloned before anything below changes, so it serves as the before state for
            // the modify operations built at the end.
            var ers = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(c.queryCache.Setups).Clone();

            c.adjustedSetups = new EntityDictionary<ISetup>();
            var esms = new EntitySet<MeasurementEntity>();
            c.affectedSetups = new EntityDictionary<ISetup>();

            // For each kernel measurement: stamp it, copy its adjusted value onto a writable clone
            // of the cached measurement, and note its source setup plus the TPS or GNSS setups on
            // its target point.
            foreach (var m in kernelResult.Measurements)
            {
                if (m.IsTransient())
                {
                    throw new InvalidDataException(Resources.StoreNetworkResultOperation_InvalidIdentity_);
                }

                // The stamp is applied before the lookup, so kernel measurements with no cached
                // counterpart are stamped too but never stored.
                m.AdjustedResult.Result = c.adjustmentResult.Id;

                MeasurementEntity mNew;
                if (!erm.TryGetValue(m.Id(), out mNew))
                {
                    continue;
                }

                // Matched entries are removed, so erm ends up holding only cached measurements
                // that are absent from this result.
                erm.Remove(m.Id());

                mNew = operationUnit.GetWritableClone(mNew);

                mNew.AdjustedResult = m.AdjustedResult;

                esms.Add(mNew);

                c.adjustedSetups.TryAdd(m.Source.Id(), m.Source);

                // Every technical point of the target abstract point is followed to all of its
                // setups, and only GNSS and TPS instrument setups count as affected.
                foreach (var s in c.queryCache.AbstractPointToTechnicalPoints[mNew.TargetAbstractPoint()].SelectMany(tp => c.queryCache.TechnicalPointToSetup[tp]))
                {
                    if (s is GNSSInstrumentSetupEntity || s is TPSInstrumentSetup)
                    {
                        c.affectedSetups.TryAdd(s.Id, s);
                    }
                }
            }

            // Cached measurements absent from the result that still carry an adjusted value are
            // cleared and queued for storage.
            foreach (var m in from m in erm.Values where m.AdjustedResult != null select operationUnit.GetWritableClone(m))
            {
                m.AdjustedResult = null;
                esms.Add(m);
            }

            var etpsMissing = new EntityDictionary<TechnicalPoint>();
            var ecps = new EntityDictionary<TechnicalPoint>();

            // Points with an empty PointId are ignored. Least-squares points are indexed by
            // PointId and control points by entity id, while all other points are left out.
            foreach (TechnicalPoint tp in c.queryCache.TechnicalPoints)
            {
                string pointId = tp.PointId();
                if (string.IsNullOrEmpty(pointId))
                {
                    continue;
                }

                if (tp.IsAdjustedLeastSquare())
                {
                    etpsMissing.TryAdd(pointId, tp);
                }
                else if (tp.IsControl())
                {
                    ecps.Add(tp.Id, tp);
                }
            }

            var etps = new EntityDictionary<TechnicalPoint>();
            var updatedOrAddedTechnicalPoints = new EntitySet<TechnicalPoint>();

            // Stations that are control points must already exist and must match a cached control
            // point by id. All other stations must be transient, otherwise InvalidDataException is
            // thrown.
            foreach (var p in kernelResult.Stations)
            {
                TechnicalPoint tNew;

                p.AdjustedResult.Result = c.adjustmentResult.Id;

                if (p.IsControl())
                {
                    if (p.IsTransient())
                    {
                        throw new InvalidDataException(Resources.StoreNetworkResultOperation_MissingTechnicalPoint_);
                    }

                    if (!ecps.TryGetValue(p.Id(), out tNew))
                    {
                        continue;
                    }

                    // Removing matched control points leaves in ecps only the control points that
                    // this result does not cover.
                    ecps.Remove(p.Id());

                    tNew = operationUnit.GetWritableClone(tNew);
                    tNew.AdjustedResult = p.AdjustedResult;

                    updatedOrAddedTechnicalPoints.Add(tNew);
                    continue;
                }

                if (!p.IsTransient())
                {
                    throw new InvalidDataException(Resources.StoreNetworkResultOperation_MissingTechnicalPoint_);
                }

                var pointId = p.PointId();
                if (string.IsNullOrEmpty(pointId))
                {
                    continue;
                }

                // A new station whose PointId matches an existing least-squares point updates that
                // point's role, position and time. Otherwise the station itself becomes the stored
                // point, attached to the abstract point with that id.
                if (etpsMissing.TryGetValue(pointId, out tNew))
                {
                    tNew = operationUnit.GetWritableClone(tNew);

                    tNew.PointRole = p.PointRole;
                    tNew.Position = p.Position;
                    tNew.DateTime = p.DateTime;

                    // Whatever is still in etpsMissing after this loop has no station in the new
                    // result and is deleted further down.
                    etpsMissing.Remove(pointId);
                }
                else
                {
                    AbstractPoint abstractPoint;
                    if (!eaps.TryGetValue(pointId, out abstractPoint))
                    {
                        // A station with neither an existing least-squares point nor an abstract
                        // point for its PointId is dropped.
                        continue;
                    }

                    tNew = (TechnicalPoint)p;
                    tNew.AbstractPoint = abstractPoint;
                }

                tNew.AdjustedResult = p.AdjustedResult;
                // etps is keyed by PointId, so with TryAdd a later station with the same PointId
                // does not replace the first.
                etps.TryAdd(pointId, tNew);
            }

            // Control points not covered by this result lose their adjusted value.
            foreach (TechnicalPoint tPoint in from tp in ecps.Values where tp.AdjustedResult != null select operationUnit.GetWritableClone(tp))
            {
                tPoint.AdjustedResult = null;
                updatedOrAddedTechnicalPoints.Add(tPoint);
            }

            // eass holds the cached, pre-adjustment versions of the adjusted setups; in the loop,
            // s is the kernel's setup and sOld the cached one.
            var eass = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(c.queryCache.Setups.Where(s => c.adjustedSetups.ContainsKey(s.Id)));
            var tpsCollectionNumbers = new HashSet<string>();
            var updatedSetups = new EntitySet<SetupEntity>();

            foreach (var s in c.adjustedSetups.Values)
            {
                if (s.IsTransient())
                {
                    throw new InvalidDataException(Resources.StoreNetworkResultOperation_InvalidIdentity_);
                }

                // A setup that is both adjusted and affected is handled only here, in the adjusted
                // pass.
                c.affectedSetups.Remove(s.Id());

                SetupEntity sOld;
                if (!eass.TryGetValue(s.Id(), out sOld))
                {
                    continue;
                }

                TechnicalPoint tNew;
                // Only setups whose point received a station stored in this run can be moved.
                if (!etps.TryGetValue(sOld.PointId(), out tNew))
                {
                    continue;
                }

                PositionDifference diff;

                var tpsOld = sOld as TPSInstrumentSetup;
                var tpsNew = s as TPSInstrumentSetup;
                if (tpsOld != null && tpsNew != null)
                {
                    // A TPS setup is rewritten when its old point was not a least-squares adjusted
                    // point, the orientation source changed, the azimuths do not compare almost equal
                    // within 1e-10, or the position moved by more than 1e-9; otherwise it is left
                    // as is.
                    if (!tpsOld.TechnicalPoint.IsAdjustedLeastSquare()
                        || tpsOld.OrientationAzimuthSource != tpsNew.OrientationAzimuthSource
                        || !MathPrecision.AlmostEqualNaNAware(tpsOld.OrientationAzimuth, tpsNew.OrientationAzimuth, 1e-10)
                        || (Numerics.ComputePositionDifference(tpsOld.TechnicalPoint.Position, tNew.Position, out diff) && !diff.IsUndefinedOrAlmostZero(1e-9)))
                    {
                        // Point ids recorded here are removed from etps before the direct puts, so
                        // those points are not put directly and instead go with the modified setup
                        // that now references them.
                        tpsCollectionNumbers.Add(tNew.PointId());

                        tpsOld = operationUnit.GetWritableClone(tpsOld);
                        // The writable clone takes over the new point plus the kernel's
                        // orientation source and azimuth.
                        TPSInstrumentSetupExtensions.Update(tpsOld, tNew, tpsNew.OrientationAzimuthSource, tpsNew.OrientationAzimuth);

                        updatedSetups.Add(tpsOld);
                    }

                    continue;
                }

                var gnssOld = sOld as GNSSInstrumentSetupEntity;
                // Setups that are neither TPS on both sides nor GNSS on both sides are left
                // unchanged.
                if (gnssOld == null || !(s is GNSSInstrumentSetupEntity))
                {
                    continue;
                }

                // If the old point was not a least-squares point, the GNSS setup is always moved.
                // Otherwise it is moved only when a position difference can be computed and is not
                // undefined or almost zero at 1e-9.
                if (gnssOld.TechnicalPoint.IsAdjustedLeastSquare())
                {
                    if (!Numerics.ComputePositionDifference(gnssOld.TechnicalPoint.Position, tNew.Position, out diff) || diff.IsUndefinedOrAlmostZero(1e-9))
                    {
                        continue;
                    }
                }

                tpsCollectionNumbers.Add(tNew.PointId());

                gnssOld = operationUnit.GetWritableClone(gnssOld);
                gnssOld.TechnicalPoint = tNew;

                updatedSetups.Add(gnssOld);
            }

            var efss = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(c.queryCache.Setups.Where(s => c.affectedSetups.ContainsKey(s.Id)));

            // Affected setups follow the same position rule as GNSS setups, without any
            // orientation checks.
            foreach (var s in c.affectedSetups.Values)
            {
                if (s.IsTransient())
                {
                    throw new InvalidDataException(Resources.StoreNetworkResultOperation_InvalidIdentity_);
                }

                SetupEntity sOld;
                if (!efss.TryGetValue(s.Id(), out sOld))
                {
                    continue;
                }

                TechnicalPoint tNew;
                if (!etps.TryGetValue(sOld.PointId(), out tNew))
                {
                    continue;
                }

                if (sOld.TechnicalPoint.IsAdjustedLeastSquare())
                {
                    PositionDifference diff;
                    if (!Numerics.ComputePositionDifference(sOld.TechnicalPoint.Position, tNew.Position, out diff) || diff.IsUndefinedOrAlmostZero(1e-9))
                    {
                        continue;
                    }
                }

                tpsCollectionNumbers.Add(tNew.PointId());

                sOld = operationUnit.GetWritableClone(sOld);
                sOld.TechnicalPoint = tNew;

                updatedSetups.Add(sOld);
            }

            // Least-squares points that lost their station are deleted before the new and updated
            // entities are put.
            if (etpsMissing.Values.Count > 0)
            {
                DeleteTechnicalPointOperation.Delete(operationUnit, etpsMissing.Values, true);
            }

            foreach (var m in esms)
            {
                operationUnit.Put(m, true);
            }

            // This drops the points already carried by modified setups, as recorded in
            // tpsCollectionNumbers.
            etps.RemoveRange(tpsCollectionNumbers);

            foreach (var tp in etps.Values)
            {
                operationUnit.Put(tp, true);
            }

            foreach (var tp in updatedOrAddedTechnicalPoints)
            {
                operationUnit.Put(tp, true);
            }

            foreach (var s in updatedSetups)
            {
                // Each modify operation compares the pre-run clone in ers with the updated setup;
                // a factory result that is not a CompositeOperation makes the cast throw.
                CompositeOperation moComposite = (CompositeOperation)Operation.Factory.NewModifyOperation(ers[s.Id], s);

                ModifyTPSInstrumentSetupOperation moTps = moComposite == null
                    ? null
                    : moComposite.Operations.OfType<ModifyTPSInstrumentSetupOperation>().SingleOrDefault();

                if (moTps != null)
                {
                    // Both predicates return false for any setup in adjustedSetups or
                    // affectedSetups, so the embedded TPS and GNSS operations leave the setups
                    // handled in this run alone.
                    moTps.SetupPredicate = sx => !c.adjustedSetups.ContainsKey(sx.Id()) && !c.affectedSetups.ContainsKey(sx.Id());
                    moTps.IndependentRootPredicate = sx => !c.adjustedSetups.ContainsKey(sx.Id()) && !c.affectedSetups.ContainsKey(sx.Id());
                }

                ModifyGNSSInstrumentSetupOperation moGnss = moComposite == null
                    ? null
                    : moComposite.Operations.OfType<ModifyGNSSInstrumentSetupOperation>().SingleOrDefault();

                if (moGnss != null)
                {
                    moGnss.SetupPredicate = sx => !c.adjustedSetups.ContainsKey(sx.Id()) && !c.affectedSetups.ContainsKey(sx.Id());
                    moGnss.IndependentRootPredicate = sx => !c.adjustedSetups.ContainsKey(sx.Id()) && !c.affectedSetups.ContainsKey(sx.Id());
                }

                operation.Embed(operationUnit, moComposite);
            }

            // Every other cached result flagged Latest is cleared, with IsIdentical excluding this
            // one. For example, Flags of Latest plus another flag keep only the other flag after &
            // ~Latest.
            foreach (var ar2 in from ar in c.queryCache.AdjustmentResults where ar.Flags.HasFlag(AdjustmentResultFlags.Latest) && !ar.IsIdentical(c.adjustmentResult) select operationUnit.GetWritableClone(ar))
            {
                ar2.Flags = ar2.Flags & ~AdjustmentResultFlags.Latest;
                operationUnit.Put(ar2, true);
            }

            AdjustmentResult current = c.adjustmentResult;
            // Setting Latest on the passed instance, which in the Execute path is the operation's
            // own field, is what makes a later Execute return early.
            current.Flags = current.Flags | AdjustmentResultFlags.Latest;

            operationUnit.Put(c.adjustmentResult, true);
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            StoreResult(operationUnit, this, this.adjustmentResult);
        }

        /// <summary>
        /// The five types are registered for batch querying so that StoreResult finds results,
        /// points, setups and measurements in the QueryCache.
        /// </summary>
        protected override void Prepare(OperationUnit operationUnit)
        {
            ((QueryCache)this.QueryCache).AppendBatchQueryTypes(new Type[] { typeof(AdjustmentResult), typeof(AbstractPoint), typeof(TechnicalPoint), typeof(SetupEntity), typeof(MeasurementEntity) });
        }

        /// <summary>
        /// StoreContext is a plain holder for the cache, the two setup sets and the result that
        /// StoreResult fills and its lambdas read.
        /// </summary>
        private sealed class StoreContext
        {
            #region Fields

            public QueryCache queryCache;
            public EntityDictionary<ISetup> adjustedSetups;
            public EntityDictionary<ISetup> affectedSetups;
            public AdjustmentResult adjustmentResult;

            #endregion Fields
        }
    }
}
