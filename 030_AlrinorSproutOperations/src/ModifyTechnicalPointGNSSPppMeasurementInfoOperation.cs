/*
 * Modifies a property of a GNSS PPP measurement info on a technical point and keeps linked data in
 * step. Execute first checks whether the true vertical antenna height or either antenna offset
 * changed. If the linked GNSS instrument setup's height then differs from the new one, it embeds a
 * modify operation that copies the three antenna values onto that setup. After that it runs the
 * base modification. A ShiftTechnicalPointActor is built with two callbacks, one computing the
 * position shift and one building the tree of affected entities; Prepare publishes its feedback
 * and Finalize lets it transform and update the unit.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Operation describing an update of a GNSS measurement info information.
    /// </summary>
    [Serializable]
    internal sealed class ModifyTechnicalPointGNSSPppMeasurementInfoOperation : GenericModifiedPropertyOperation<IGNSSPppMeasurementInfo>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="ModifyTechnicalPointGNSSPppMeasurementInfoOperation"/>.
        /// </summary>
        public ModifyTechnicalPointGNSSPppMeasurementInfoOperation(string entityId, ModifiedProperty modifiedProperty, OperationContext operationContext) : 
            base(entityId, modifiedProperty, operationContext)
        {
            // Initialize is also the OnDeserialized hook, so calling it here gives new instances
            // the same actor that deserialized ones get.
            Initialize();
        }
        #endregion Constructors

        #region Methods
        #region Protected Methods

        /// <summary>
        /// Executes the operation for a given operation unit.
        /// </summary>
        /// <param name="operationUnit">The operation unit used for executing this operation.</param>
        protected override void Execute(OperationUnit operationUnit)
        {
            double bmOldAntennaHeight = OldValue.TrueVerticalAntennaHeight(double.NaN);
            double newAntennaHeight = NewValue.TrueVerticalAntennaHeight(double.NaN);
            // A change in the height or in either offset leads to the instrument setup check; if
            // none changed, only the base modification runs.
            if (!Operation.AreEqual(bmOldAntennaHeight, newAntennaHeight) ||
                !Operation.AreEqual(OldValue.AntennaCarrierOffset, NewValue.AntennaCarrierOffset) ||
                !Operation.AreEqual(OldValue.AntennaHeightOffset, NewValue.AntennaHeightOffset))
            {
                // Without a linked instrument setup id there is no setup to keep in sync.
                if (!string.IsNullOrEmpty(NewValue.GNSSInstrumentSetup))
                {
                    var instrumentSetup = QueryCache.GNSSInstrumentSetups.Find(NewValue.GNSSInstrumentSetup);
                    // The setup is rewritten only when its derived height differs from the new
                    // one, so a setup that already matches gets no redundant embedded modify
                    // operation.
                    if (instrumentSetup != null && !Operation.AreEqual(instrumentSetup.TrueVerticalAntennaHeight(double.NaN), newAntennaHeight))
                    {
                        // The cached setup is not edited in place; the writable clone becomes the
                        // new value and the original stays the old value of the embedded
                        // operation.
                        var newInstrumentSetup = operationUnit.GetWritableClone(instrumentSetup);
                        newInstrumentSetup.AntennaHeight = NewValue.AntennaHeight;
                        newInstrumentSetup.AntennaCarrierOffset = NewValue.AntennaCarrierOffset;
                        newInstrumentSetup.AntennaHeightOffset = NewValue.AntennaHeightOffset;
                        Embed(operationUnit, Operation.Factory.NewModifyOperation(instrumentSetup, newInstrumentSetup));
                    }
                }
            }
            // The base modification runs after any setup change has been embedded.
            base.Execute(operationUnit);
        }

        /// <summary>
        /// Finalizes the operation for a given operation unit.
        /// </summary>
        /// <param name="operationUnit">The operation unit used for executing this operation.</param>
        protected override void Finalize(OperationUnit operationUnit)
        {
            // The actor applies its transformation and updates through the same operation unit.
            actor.TransformAndUpdate(operationUnit);
        }

        /// <summary>
        /// Prepares the operation for a given operation unit.
        /// </summary>
        /// <param name="operationUnit">The operation unit used for executing this operation.</param>
        protected override void Prepare(OperationUnit operationUnit)
        {
            // Feedback from the actor is published before execution.
            PublishFeedback(actor.EstablishFeedback(operationUnit));
        }

        /// <summary>
        /// Resets the operation for a given operation unit.
        /// </summary>
        /// <param name="operationUnit">The operation unit used for executing this operation.</param>
        protected override void Reset(OperationUnit operationUnit)
        {
            base.Reset(operationUnit);
            // Adds instrument setups to the batch query types because Execute looks them up
            // through QueryCache.GNSSInstrumentSetups.
            QueryCache.AppendBatchQueryTypes(new[]
                {
                    typeof (IGNSSPppMeasurementInfo),
                    typeof (IGNSSInstrumentSetup),
                });
        }

        #endregion Protected Methods

        #region Private Methods

        private void EstablishAffectedEntities(OperationUnit operationUnit, Actor actor)
        {
            // Uses the context entity when it is the point with EntityId, otherwise finds that
            // point in the query cache.
            var technicalPoint = Context.Entity.IsIdentical(EntityId)
                ? (TechnicalPoint)Context.Entity
                : QueryCache.TechnicalPoints.Find(EntityId);
            // The technical point is pre-seeded into Visited and the affected tree is built under
            // the actor's root.
            ActorTreeBuilder.BuildForTechnicalPoint(
                new ActorTreeBuilderContext(Context, operationUnit, actor) { Visited = { technicalPoint } }, actor.Root, technicalPoint);
        }

        private ShiftAndRotateSetup EstablishPositionDifference(OperationUnit operationUnit)
        {
            var technicalPoint = Context.Entity.IsIdentical(EntityId)
                ? (TechnicalPoint)Context.Entity
                : QueryCache.TechnicalPoints.Find(EntityId);
            var dataSource = technicalPoint.DataSource;
            // Both heights are derived with NaN passed in, which the check below treats as a
            // height that cannot be derived.
            double bmOldAntennaHeight = OldValue.TrueVerticalAntennaHeight(double.NaN);
            double newAntennaHeight = NewValue.TrueVerticalAntennaHeight(double.NaN);
            // If antenna height has not changed or cannot be derived, nothing to do
            if (Operation.AreEqual(bmOldAntennaHeight, newAntennaHeight) || double.IsNaN(bmOldAntennaHeight) || double.IsNaN(newAntennaHeight))
            {
                return null;
            }

            // Tilt-compensated measurements recompute position and velocity; otherwise the shift
            // is a height-only change in WGS84 Cartesian.
            if (OldValue.IsTiltCompensated)
            {
                IPosition newPosition = null;
                IGNSSVelocity newVelocity = null;
                // The offset passed is new minus old height: old 1.5 m and new 1.8 m give +0.3 m.
                // A failed computation yields no shift.
                if (!Numerics.TryCalculatePositionAndVelocity(operationUnit.TransformationSetProvider.Value, technicalPoint, newAntennaHeight - bmOldAntennaHeight, out newPosition, out newVelocity))
                {
                    return null;
                }
                // Compute the position difference to the recalculated position
                if (!OperationMath.ComputePositionDifference(CoordinateReferenceSystem.WGS84Cartesian, operationUnit.TransformationSetProvider, technicalPoint, dataSource, newPosition, out var posDif))
                {
                    // No shift is returned when the difference to the recalculated position cannot
                    // be computed.
                    return null;
                }
                // Store velocity
                NewValue.Velocity = newVelocity;
                // Only Shift is set on the returned setup.
                var positionDifference = new ShiftAndRotateSetup();
                positionDifference.Shift = posDif;
                return positionDifference;
            }
            else
            {
                // The current position is converted to WGS84 Cartesian as the base for the height
                // delta; a failed conversion throws instead of returning no shift.
                var newPositionConverted = Extensions.ToCRS(operationUnit.TransformationSetProvider, dataSource, technicalPoint.Position, CoordinateReferenceSystem.WGS84Cartesian, false);
                if (newPositionConverted == null)
                {
                    throw new OperationException("Can not convert one own position.");
                }
                // Return a new ShiftAndRotateSetup for this apply
                var positionDifference = new ShiftAndRotateSetup();
                // Here the delta is old minus new, the opposite sign of the tilt branch: old 1.5 m
                // and new 1.8 m give -0.3 m.
                positionDifference.Shift = PositionDifference.FromDeltaHeightWGS84Cartesian(newPositionConverted, bmOldAntennaHeight - newAntennaHeight);
                return positionDifference;
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="context">The context.</param>
        [OnDeserialized]
        private void Initialize(StreamingContext context = default(StreamingContext))
        {
            // The actor receives the two private methods as its callbacks for the position shift
            // and the affected entities.
            actor = new ShiftTechnicalPointActor(Context, EstablishPositionDifference, EstablishAffectedEntities);
        }
        #endregion Private Methods

        #region Fields
        /// <summary>
        /// Not serialized, so Initialize rebuilds it after deserialization.
        /// </summary>
        [NonSerialized]
        private ShiftTechnicalPointActor actor;
        #endregion Fields

        #endregion Methods
    }
}
