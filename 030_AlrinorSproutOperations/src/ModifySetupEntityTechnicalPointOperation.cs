/*
 * Changes the technical point assigned to a setup entity and moves the dependent data with it.
 * Prepare refuses a non-transient new point when any of that point's measurements has this setup
 * as its source. Otherwise Prepare publishes feedback from a ShiftTechnicalPointActor. Finalize
 * lets that actor transform and update the affected entities. The actor gets two callbacks: one
 * computes the shift between the old and new point, and one builds the tree of affected entities
 * under the setup.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;
using Strings = Alrinor.Sprout.Operations.Properties.Resources;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class ModifySetupEntityTechnicalPointOperation : GenericModifiedPropertyOperation<ITechnicalPoint>
    {
        [NonSerialized]
        private ShiftTechnicalPointActor actor;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public ModifySetupEntityTechnicalPointOperation(string entityId, ModifiedProperty modifiedProperty, OperationContext operationContext)
            : base(entityId, modifiedProperty, operationContext)
        {
            Initialize();
        }

        protected override void Finalize(OperationUnit operationUnit)
        {
            actor.TransformAndUpdate(operationUnit);
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            if (!NewValue.IsTransient())
            {
                var setupId = EntityId;
                // The measurement lookup goes through the query cache keyed by the new point; the
                // source is compared with the setup's id, not with the point.
                if (QueryCache.TechnicalPointToMeasurement[NewValue].Any(m => m.Source != null && m.Source.IsIdentical(setupId)))
                {
                    Logger.Warn(() => string.Format(CultureInfo.InvariantCulture, Strings.ErrorInconsistentSetupRelation, this.NewValue, setupId));

                    throw new OperationException(string.Format(CultureInfo.InvariantCulture, Strings.ErrorInconsistentSetupRelation, NewValue, setupId));
                }
            }

            PublishFeedback(actor.EstablishFeedback(operationUnit));
        }

        protected override void Reset(OperationUnit operationUnit)
        {
            base.Reset(operationUnit);

            // Batches loading of the transformation, setup and point types the shift actor reads.
            QueryCache.AppendBatchQueryTypes(new[] {
                typeof(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation),
                typeof(Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet),
                typeof(SetupEntity),
                typeof(TechnicalPoint)
            });
        }

        private void EstablishAffectedEntities(OperationUnit operationUnit, Actor actor)
        {
            // The affected entities are collected under the actor's root, starting from the setup
            // named by EntityId.
            ActorTreeBuilder.BuildForSetup(new ActorTreeBuilderContext(Context, operationUnit, actor), actor.Root, EntityId);
        }

        private ShiftAndRotateSetup EstablishPositionDifference(OperationUnit operationUnit)
        {
            PositionDifference difference;
            // When no position difference can be computed between the old and new point, this
            // callback returns null instead of a setup.
            if (!OperationMath.ComputePositionDifference(CoordinateReferenceSystem.Undefined, operationUnit.TransformationSetProvider, OldValue, NewValue, out difference))
            {
                return null;
            }

            var setup = new ShiftAndRotateSetup();
            // Only the shift is set from the computed difference; the rotation part of the setup
            // is left at its default.
            setup.Shift = difference;

            return setup;
        }

        [OnDeserialized]
        private void Initialize(StreamingContext context = default(StreamingContext))
        {
            actor = new ShiftTechnicalPointActor(Context, EstablishPositionDifference, EstablishAffectedEntities);
        }
    }
}
