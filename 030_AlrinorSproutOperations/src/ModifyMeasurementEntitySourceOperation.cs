/*
 * Turns a changed property value into a position shift that a ShiftTechnicalPointActor applies.
 * The actor gets two callbacks from this class: one derives the shift from the old and new value,
 * the other builds the tree of affected entities. Prepare publishes the feedback the actor
 * establishes, and Finalize has the actor transform and update.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class ModifyMeasurementEntitySourceOperation : GenericModifiedPropertyOperation<ISetup>
    {
        /// <summary>
        /// Not serialized, so Initialize rebuilds it both in the constructor and after
        /// deserialization; otherwise Prepare and Finalize would find it null.
        /// </summary>
        [NonSerialized]
        private ShiftTechnicalPointActor actor;

        public ModifyMeasurementEntitySourceOperation(string entityId, ModifiedProperty modifiedProperty, OperationContext operationContext)
            : base(entityId, modifiedProperty, operationContext)
        {
            Initialize();
        }

        /// <inheritdoc />
        protected override void Finalize(OperationUnit operationUnit)
        {
            actor.TransformAndUpdate(operationUnit);
        }

        /// <inheritdoc />
        protected override void Prepare(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException("operationUnit");

            PublishFeedback(actor.EstablishFeedback(operationUnit));
        }

        /// <inheritdoc />
        protected override void Reset(OperationUnit operationUnit)
        {
            base.Reset(operationUnit);
            // The measurement, setup and point types are queued for batch
            // querying after the base reset.
            QueryCache.AppendBatchQueryTypes(new Type[]
            {
                typeof(IMeasurement),
                typeof(SetupEntity),
                typeof(TechnicalPoint)
            });
        }

        /// <summary>
        /// Callback for the actor: builds, under its root, the entities affected for the
        /// measurement named by EntityId.
        /// </summary>
        private void EstablishAffectedEntities(OperationUnit operationUnit, Actor actor)
        {
            ActorTreeBuilder.BuildForMeasurement(new
            ActorTreeBuilderContext(Context, operationUnit, actor), actor.Root, EntityId);
        }

        private ShiftAndRotateSetup EstablishPositionDifference(OperationUnit operationUnit)
        {
            PositionDifference positionDifference;
            // Yields null when no difference from OldValue to NewValue can be computed; otherwise
            // only Shift is set on the result.
            if (!OperationMath.ComputePositionDifference(CoordinateReferenceSystem.Undefined, operationUnit.TransformationSetProvider, OldValue, NewValue, out
            positionDifference))
                return null;
            var shiftAndRotate = new ShiftAndRotateSetup();
            shiftAndRotate.Shift = positionDifference;
            return shiftAndRotate;
        }

        [System.Runtime.Serialization.OnDeserialized]
        private void Initialize(System.Runtime.Serialization.StreamingContext context = default)
        {
            // The default context lets the constructor call this method without passing a
            // StreamingContext.
            actor = new ShiftTechnicalPointActor(Context, EstablishPositionDifference, EstablishAffectedEntities);
        }
    }
}
