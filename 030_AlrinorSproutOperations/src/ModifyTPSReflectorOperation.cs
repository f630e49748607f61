/*
 * Handles a change to a TPS reflector by shifting the points measured to that reflector. The actor
 * is built in Initialize, both on construction and after deserialization, and is given
 * EstablishAffectedEntities as its callback. Prepare stops early when the reflector constant has
 * not changed. Otherwise it publishes the feedback the actor establishes. Finalize then has the
 * actor transform and update the operation unit. Reset registers the TPS measurement types with
 * the query cache, and EstablishAffectedEntities reads that cache.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using JetBrains.Annotations;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Cache;
using NLog;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class ModifyTPSReflectorOperation : GenericModifiedTypeOperation<ITPSReflector>
    {
        [NotNull]
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The actor is excluded from serialization, so Initialize must rebuild it before Prepare
        /// or Finalize dereference it.
        /// </summary>
        [NonSerialized]
        private ShiftMeasurementTargetActor actor;

        public ModifyTPSReflectorOperation(ModifiedType modifiedType, OperationContext context)
            : base(modifiedType, context)
        {
            Initialize();
        }

        protected override void Finalize([NotNull] OperationUnit operationUnit)
        {
            actor.TransformAndUpdate(operationUnit);
        }

        protected override void Prepare([NotNull] OperationUnit operationUnit)
        {
            // With the old and new constants almost equal, no feedback is published for this unit.
            if (Math.MathPrecision.AlmostEqual(OldValue.Constant, NewValue.Constant))
            {
                return;
            }

            PublishFeedback((Feedback)actor.EstablishFeedback(operationUnit));
        }

        protected override void Reset([NotNull] OperationUnit operationUnit)
        {
            base.Reset(operationUnit);

            // The base reset runs first, then the three measurement types are added to the cache's
            // batch query types.
            QueryCache.AppendBatchQueryTypes(
                typeof(TPSMeasurement),
                typeof(TPSInstrumentMeasurement),
                typeof(TPSReducedMeasurement));
        }

        /// <summary>
        /// Called back by the actor. It adds one child node under actor.Root for each measurement
        /// whose recalculated distances produce a nonzero shift of a known technical point.
        /// </summary>
        private void EstablishAffectedEntities([NotNull] OperationUnit operationUnit, [NotNull] Actor actor)
        {
            var reflectorId = EntityId;

            // Keeps only measurements whose target has a reflector identical to this operation's
            // entity. The lazy query is enumerated in the loop below.
            var tpsMeasurementsForReflector =
                QueryCache.TPSMeasurements.Where(
                    m => m.Target.Reflector() != null && m.Target.Reflector().IsIdentical(reflectorId));

            var context = new ActorTreeBuilderContext(Context, operationUnit, actor);

            foreach (var tpsMeasurement in tpsMeasurementsForReflector)
            {
                double horizontalDistance;
                double verticalDistance;
                // Measurements for which the distances cannot be calculated with the new reflector
                // are skipped.
                if (!tpsMeasurement.CalculateSignedHorizontalAndVerticalDistance(
                    NewValue, out horizontalDistance, out verticalDistance))
                {
                    continue;
                }

                // The stored horizontal distance is compared as a magnitude, while the vertical
                // distance keeps its sign.
                var absHorizontalDistance = System.Math.Abs(horizontalDistance);

                if (Math.MathPrecision.AlmostEqual(absHorizontalDistance, tpsMeasurement.HorizontalDistance)
                    && Math.MathPrecision.AlmostEqual(verticalDistance, tpsMeasurement.VerticalDistance))
                {
                    continue;
                }

                // The old deltas come from the unmodified measurement and the new deltas from a
                // copy with the recalculated distances. For example, an old east delta of 10.00
                // and a new one of 10.02 give an east shift of 0.02.
                double deltaEastOld;
                double deltaNorthOld;
                tpsMeasurement.DeltaEN(out deltaEastOld, out deltaNorthOld);

                var tpsMeasurementNew = new TPSMeasurement(tpsMeasurement);
                tpsMeasurementNew.HorizontalDistance = absHorizontalDistance;
                tpsMeasurementNew.VerticalDistance = verticalDistance;

                double deltaEastNew;
                double deltaNorthNew;
                tpsMeasurementNew.DeltaEN(out deltaEastNew, out deltaNorthNew);

                var shift =
                    PositionDifference.FromDeltaEN(
                        deltaEastNew - deltaEastOld,
                        deltaNorthNew - deltaNorthOld);

                if (shift.IsUndefinedOrZero())
                {
                    continue;
                }

                // Measurements whose target has no technical point contribute no node.
                var technicalPoint = (TechnicalPoint)tpsMeasurement.Target.TechnicalPoint;

                if (technicalPoint == null)
                {
                    continue;
                }

                var shiftAndRotateSetup =
                    new ShiftAndRotateSetup
                        {
                            Shift = shift
                        };

                var horizontalDistanceNode = new TreeNode<ActorNode>(new ActorNode(shiftAndRotateSetup));
                actor.Root.AddChild(horizontalDistanceNode);

                // Builds the subtree of actors for the technical point beneath the new shift node.
                ActorTreeBuilder.BuildForTechnicalPoint(
                    context, horizontalDistanceNode, technicalPoint);
            }
        }

        [OnDeserialized]
        private void Initialize(StreamingContext context = new StreamingContext())
        {
            // The setup factory returns null for every operation unit.
            actor = new ShiftMeasurementTargetActor(
                Context,
                operationUnit => null as ShiftAndRotateSetup,
                EstablishAffectedEntities);
        }
    }
}
