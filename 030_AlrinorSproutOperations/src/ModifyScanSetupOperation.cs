/*
 * Handles a change to a scan's instrument setup by deriving how the scan must be shifted and
 * rotated and applying that as a live update. Each phase forwards to the inner operation when it
 * is set. Otherwise Reset queues scans for batch lookup, Prepare builds the transform from the old
 * and new setup values and looks up the scan, and Finalize applies the transform. The transform
 * and scan are non-serialized fields that carry state from Prepare to Finalize.
 */
#region

using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using NLog;

#endregion

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class ModifyScanSetupOperation : GenericModifiedPropertyOperation<ISetup>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        [DataMember(Name = "i")]
        private readonly ModifiedTypeOperation inner;

        [NonSerialized]
        private Scan affectedScan;

        [NonSerialized]
        private ShiftAndRotateSetup shiftAndRotateSetup;

        public ModifyScanSetupOperation(string entityId, ModifiedProperty modifiedProperty, OperationContext operationContext)
            : base(entityId, modifiedProperty, operationContext)
        {
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            inner?.DoExecute(operationUnit);
        }

        protected override void Finalize(OperationUnit operationUnit)
        {
            if (inner == null)
            {
                // Stays null when Prepare returned early or the scan was not found, so nothing is
                // transformed.
                if (affectedScan != null)
                {
                    Diagnostics.ExecuteAndLogTime(() =>
                    {
                        operationUnit.LiveUpdate.TransformAndUpdate(
                            new EntitySet<Scan> { affectedScan }, shiftAndRotateSetup);
                    }, "Live transformation of affected scans done", Logger, LogLevel.Info);
                }
            }
            else
            {
                inner.DoFinalize(operationUnit);
            }
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            if (inner != null)
            {
                inner.DoPrepare(operationUnit);
                return;
            }

            shiftAndRotateSetup = EstablishShiftAndRotateSetup(operationUnit);

            // An undefined or zero transform returns before the scan lookup, leaving affectedScan
            // null so Finalize skips the live update.
            if (shiftAndRotateSetup != null && shiftAndRotateSetup.IsUndefinedOrZero())
            {
                return;
            }

            EstablishAffectedEntities(operationUnit);
        }

        protected override void Reset(OperationUnit operationUnit)
        {
            base.Reset(operationUnit);
            // Scans are queued for batch queries so that the scan lookup
            // during Prepare is served from the cache.
            QueryCache.AppendBatchQueryTypes(typeof(Scan));
            inner?.DoReset(operationUnit);
        }

        private void EstablishAffectedEntities(OperationUnit operationUnit)
        {
            // Looks the scan up by this operation's entity id in the query cache that Reset
            // primed.
            this.affectedScan = QueryCache.Scans.Find(EntityId);
        }

        private ShiftAndRotateSetup EstablishShiftAndRotateSetup(OperationUnit operationUnit)
        {
            // The explicit casts throw InvalidCastException for a setup value that is not a TPS
            // instrument setup; null values pass through and give no transform.
            ITPSInstrumentSetup oldSetup = (ITPSInstrumentSetup)OldValue;
            ITPSInstrumentSetup newSetup = (ITPSInstrumentSetup)NewValue;
            if (oldSetup == null || newSetup == null)
            {
                return null;
            }

            ShiftAndRotateSetup shiftAndRotateSetup = new ShiftAndRotateSetup();

            // When the old setup has no position of its own, its source position is compared
            // instead.
            object oldPosition = (object)oldSetup.Position() ?? oldSetup.SourcePosition();
            if (!AreEqual(oldPosition, newSetup.Position()))
            {
                // If the position difference cannot be computed in the local grid, the whole
                // transform is abandoned by returning null.
                if (!OperationMath.ComputePositionDifference(CoordinateReferenceSystem.LocalGrid, operationUnit.TransformationSetProvider, oldSetup, newSetup, out PositionDifference stationDifference))
                {
                    return null;
                }

                shiftAndRotateSetup.Shift = stationDifference;
                // StationDifference gets its own object built from the station difference rather
                // than sharing the Shift instance.
                shiftAndRotateSetup.StationDifference = new PositionDifference(stationDifference);
            }

            if (!AreEqual(oldSetup.InstrumentHeight, newSetup.InstrumentHeight))
            {
                // For example, a height going from 1.50 to 1.65 gives a delta of 0.15, which
                // becomes a height-only difference added to the setup.
                shiftAndRotateSetup.DeltaInstrumentHeight = newSetup.InstrumentHeight - oldSetup.InstrumentHeight;

                PositionDifference instrumentDifference = PositionDifference.FromDeltaHeight(shiftAndRotateSetup.DeltaInstrumentHeight);

                shiftAndRotateSetup.Add(instrumentDifference);
            }

            if (!AreEqual(oldSetup.OrientationAzimuth, newSetup.OrientationAzimuth))
            {
                // The signed rotation from old to new azimuth is centred on the old setup's
                // position in the local grid.
                double rotation = Angle.RelativeDifferenceWithSign(oldSetup.OrientationAzimuth, newSetup.OrientationAzimuth);
                shiftAndRotateSetup.Rotation = rotation;
                shiftAndRotateSetup.RotationOrigin = Extensions.ToLocalGrid(operationUnit.TransformationSetProvider, oldSetup);
            }

            return shiftAndRotateSetup;
        }
    }
}
