/*
 * Holds one node of a setup tree: the technical points and scans that move with a setup, the nodes
 * behind the targets of its setup observations, and the shift and rotation computed for it. The
 * setup constructor decides whether the station orientation can be recalculated.
 * CalculateShiftAndRotation then derives the node's shift from the parent's transformation and,
 * when a station setup exists, a rotation from the recalculated orientation after moving its
 * observation targets. TransformAndUpdate applies the result through the operation unit, so it
 * runs after CalculateShiftAndRotation, and target nodes need a ShiftAndRotateSetup before the
 * node sighting them is calculated.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.Collections.Generic;

using TPSSetupMethod = Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod;

namespace Alrinor.Sprout.Operations
{
    internal sealed class ActorNode
    {
        private readonly EntitySet<Scan> scans;
        /// <summary>
        /// Maps each technical point sighted by this node's setup observations to the node whose
        /// transformation moves that point; it is filled through SetupObservationTargets.
        /// </summary>
        private readonly EntityDictionary<ITechnicalPoint, ActorNode> setupObservationTargets;
        private readonly EntitySet<TechnicalPoint> technicalPoints;
        private TPSInstrumentSetup tpsInstrumentSetup;
        private ShiftAndRotateSetup shiftAndRotateSetup;
        private readonly ITechnicalPoint sourceTechnicalPoint;
        /// <summary>
        /// Set only by the setup constructor, and only for a TPS setup that is not adjusted, uses
        /// known backsight or set orientation, and has exactly one setup observation; otherwise
        /// null, which limits the node to a shift.
        /// </summary>
        private readonly StationSetup stationSetup;

        internal ActorNode()
        {
            this.scans = new EntitySet<Scan>();
            this.setupObservationTargets = new EntityDictionary<ITechnicalPoint, ActorNode>();
            this.technicalPoints = new EntitySet<TechnicalPoint>();
        }

        /// <summary>
        /// Creates a node whose transformation is given up front, with no source point or station
        /// setup, so its ShiftAndRotateSetup is already non-null when it serves as an observation
        /// target.
        /// </summary>
        internal ActorNode(ShiftAndRotateSetup shiftAndRotateSetup)
        {
            this.scans = new EntitySet<Scan>();
            this.setupObservationTargets = new EntityDictionary<ITechnicalPoint, ActorNode>();
            this.technicalPoints = new EntitySet<TechnicalPoint>();
            this.ShiftAndRotateSetup = shiftAndRotateSetup;
        }

        internal ActorNode(ActorTreeBuilderContext context, ISetup setup)
        {
            this.scans = new EntitySet<Scan>();
            this.setupObservationTargets = new EntityDictionary<ITechnicalPoint, ActorNode>();
            this.technicalPoints = new EntitySet<TechnicalPoint>();
            this.sourceTechnicalPoint = setup.TechnicalPoint;
            // Null when the setup is not a TPS instrument setup, which also leaves stationSetup
            // null.
            this.tpsInstrumentSetup = setup as TPSInstrumentSetup;
            // Orientations set by an adjustment are not recalculated,
            // so no station setup is created for them.
            if (this.tpsInstrumentSetup != null && this.tpsInstrumentSetup.OrientationAzimuthSource != OrientationAzimuthSource.AdjustedTraverse && this.tpsInstrumentSetup.OrientationAzimuthSource != OrientationAzimuthSource.AdjustedLeastSquare)
            {
                TPSSetupMethod setupMethod = tpsInstrumentSetup.SetupApplicationMethod();

                if (setupMethod == TPSSetupMethod.KnownBacksight || setupMethod == TPSSetupMethod.SetOrientation)
                {
                    var setupObservations = tpsInstrumentSetup.SetupApplicationObservations();
                    if (setupObservations != null && setupObservations.Count == 1)
                    {
                        // The station setup works on its own Clone() of what PeekWritableClone
                        // returns for this setup.
                        this.stationSetup = new StationSetup(context.TransformationSetProvider, context.PeekWritableClone(tpsInstrumentSetup).Clone(), double.MaxValue, double.MaxValue, double.MaxValue);
                    }
                }
            }
        }

        internal ISet<Scan> Scans => this.scans;

        internal IDictionary<ITechnicalPoint, ActorNode> SetupObservationTargets => this.setupObservationTargets;

        internal ShiftAndRotateSetup ShiftAndRotateSetup { get => this.shiftAndRotateSetup; private set => this.shiftAndRotateSetup = value; }

        internal ITechnicalPoint SourceTechnicalPoint => this.sourceTechnicalPoint;

        internal StationSetup StationSetup => this.stationSetup;

        internal ISet<TechnicalPoint> TechnicalPoints => this.technicalPoints;

        /// <summary>
        /// Rebuilds this node's ShiftAndRotateSetup from the parent's. Returns false only when a
        /// target node has no ShiftAndRotateSetup yet; every other path, including a failed station
        /// calculation, returns true with whatever shift was derived.
        /// </summary>
        internal bool CalculateShiftAndRotation(ActorTreeBuilderContext context, ShiftAndRotateSetup shiftAndRotateSetup)
        {
            this.ShiftAndRotateSetup = new ShiftAndRotateSetup();
            Position position = null;
            if (!(shiftAndRotateSetup is null))
            {
                // An undefined or zero parent transformation carries over only its dimension
                // difference, if any, and no new position is computed.
                if (shiftAndRotateSetup.IsUndefinedOrZero())
                {
                    if (shiftAndRotateSetup.Shift.HasDimensionDifference())
                    {
                        this.ShiftAndRotateSetup.Shift = new PositionDifference { DimensionDifference = shiftAndRotateSetup.Shift.DimensionDifference };
                    }
                }
                else if (!(this.SourceTechnicalPoint is null))
                {
                    // Otherwise the shift comes from moving the source point by the parent
                    // transformation, which also yields the point's new position.
                    this.ShiftAndRotateSetup.Shift = this.SourceTechnicalPoint.ComputePositionDifference(context.TransformationSetProvider, shiftAndRotateSetup, out position);
                }
            }

            if (this.StationSetup is null)
            {
                return true;
            }

            if (!(position is null))
            {
                // The station is recalculated from its shifted position.
                this.StationSetup.TPSInstrumentSetup.TechnicalPoint.Position = position;
            }

            var setupApplicationObservations = this.StationSetup.TPSInstrumentSetup.SetupApplicationObservations();

            foreach (var tpsSetupObservation in setupApplicationObservations)
            {
                if (this.setupObservationTargets.TryGetValue(tpsSetupObservation.TargetSource, out var targetActorNode))
                {
                    ShiftAndRotateSetup targetSetup = targetActorNode.ShiftAndRotateSetup;

                    if (targetSetup is null)
                    {
                        // The target's node has no shift and rotation yet, so the orientation
                        // cannot be recalculated now.
                        return false;
                    }

                    // A WGS84 Cartesian shift is converted to the local grid on a copy of the
                    // target's setup before building the Helmert transform; a null conversion
                    // keeps the original shift.
                    if (targetSetup.IsWGS84Cartesian())
                    {
                        var targetShift = tpsSetupObservation.TargetSource.ComputePositionDifferenceLocalGrid(context.TransformationSetProvider, targetSetup.Shift);
                        if (!(targetShift is null))
                        {
                            targetSetup = new ShiftAndRotateSetup(targetSetup) { Shift = targetShift };
                        }
                    }

                    // transform target by the target's calculated shift and rotation
                    tpsSetupObservation.TargetSource.Transform(context.TransformationSetProvider, HelmertXYH.FromShiftAndRotateSetup(targetSetup));
                }
            }

            if (!this.StationSetup.TryCalculate())
            {
                // If the orientation cannot be recalculated, the node still reports success and
                // keeps the shift without a rotation.
                return true;
            }

            if (this.ShiftAndRotateSetup.IsWGS84Cartesian())
            {
                this.ShiftAndRotateSetup.Shift = this.SourceTechnicalPoint.ComputePositionDifferenceLocalGrid(context.TransformationSetProvider, this.ShiftAndRotateSetup.Shift);
            }

            // The rotation is the signed difference from the stored orientation azimuth to the
            // recalculated one, about the setup's local-grid position; both are read before the
            // setup is replaced by its writable clone and updated.
            this.ShiftAndRotateSetup.Rotation = Angle.RelativeDifferenceWithSign(this.tpsInstrumentSetup.OrientationAzimuth, this.StationSetup.OrientationAzimuth);
            this.ShiftAndRotateSetup.RotationOrigin = context.TransformationSetProvider.ToLocalGrid((ISetup)this.tpsInstrumentSetup);
            this.tpsInstrumentSetup = context.GetWritableClone(this.tpsInstrumentSetup);
            this.tpsInstrumentSetup.UpdateFromStationSetup(this.StationSetup);

            return true;
        }

        internal void TransformAndUpdate(OperationUnit operationUnit)
        {
            // A null transformation means nothing is applied.
            if (this.ShiftAndRotateSetup is null)
            {
                return;
            }

            // An undefined or zero transformation is applied only when it has a dimension
            // difference, and then it moves technical points only, never scans.
            if (this.ShiftAndRotateSetup.IsUndefinedOrZero())
            {
                if (!this.ShiftAndRotateSetup.Shift.HasDimensionDifference())
                {
                    return;
                }

                if (this.technicalPoints.Count > 0)
                {
                    if (!(this.StationSetup is null) && !(this.tpsInstrumentSetup is null))
                    {
                        // The recalculated setup is put into the operation unit only when a
                        // station setup exists.
                        operationUnit.Put(this.tpsInstrumentSetup, true);
                    }
                    operationUnit.LiveUpdate.TransformAndUpdate(this.technicalPoints, this.ShiftAndRotateSetup);
                }
                return;
            }

            if (!(this.StationSetup is null) && !(this.tpsInstrumentSetup is null))
            {
                operationUnit.Put(this.tpsInstrumentSetup, true);
            }

            // Both collections are passed whenever either is non-empty.
            if (this.technicalPoints.Count > 0 || this.scans.Count > 0)
            {
                operationUnit.LiveUpdate.TransformAndUpdate(this.technicalPoints, this.ShiftAndRotateSetup);
                operationUnit.LiveUpdate.TransformAndUpdate(this.scans, this.ShiftAndRotateSetup);
            }
        }
    }
}
