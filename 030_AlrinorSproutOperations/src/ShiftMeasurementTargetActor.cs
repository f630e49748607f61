/*
 * Turns the actor tree into feedback that pairs each node's shift with that node's technical
 * points.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Operates in a tree like structure. The root node contains the shift to setup.
    /// </summary>
    internal sealed class ShiftMeasurementTargetActor : Actor
    {
        internal ShiftMeasurementTargetActor(OperationContext operationContext,
                                             Func<OperationUnit, ShiftAndRotateSetup> establishShiftAndRotateSetup,
                                             Action<OperationUnit, Actor> establishAffectedEntities)
            : base(operationContext, establishShiftAndRotateSetup, establishAffectedEntities)
        {}

        protected override Feedback CreateFeedback(OperationUnit operationUnit, OperationContext operationContext)
        {
            var affectedTechnicalPoints = new List<PositionDifferenceValuePair<IEnumerable<ITechnicalPoint>>>();
            // Only the main root's tree is walked, not the independent roots. Nodes without a
            // setup or without technical points are skipped, so the list can end up empty.
            Root.TraverseBreadth(n =>
                                 {
                                     if (n.Value.ShiftAndRotateSetup != null && n.Value.TechnicalPoints.Count > 0)
                                     {
                                         affectedTechnicalPoints.Add(new PositionDifferenceValuePair<IEnumerable<ITechnicalPoint>>(n.Value.ShiftAndRotateSetup.Shift, n.Value.TechnicalPoints));
                                     }
                                     return true;
                                 });
            // The feedback receives the context that EstablishFeedback passed in, together with
            // the collected pairs.
            return new ShiftMeasurementTargetFeedback(operationContext) {AffectedTechnicalPoints = affectedTechnicalPoints};
        }
    }
}
