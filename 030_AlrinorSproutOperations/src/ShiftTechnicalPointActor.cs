using System;
using System.Linq;

using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Operations
{
    internal sealed class ShiftTechnicalPointActor : Actor
    {
        /// <summary>
        /// Shares the base Actor setup with ShiftAndRotateSetupEntityActor, but reports only the
        /// shift as a position difference.
        /// </summary>
        internal ShiftTechnicalPointActor(
            OperationContext operationContext,
            Func<OperationUnit, ShiftAndRotateSetup> establishShiftAndRotateSetup,
            Action<OperationUnit, Actor> establishAffectedEntities)
            : base(operationContext, establishShiftAndRotateSetup, establishAffectedEntities)
        {
        }

        #region Independent entity actor overrides

        /// <summary>
        /// Creates the feedback for this operation.
        /// </summary>
        /// <param name="operationUnit">The operation unit this
        /// operation is used to perform the action on.</param>
        /// <param name="operationContext">The operation context that was used
        /// during the completed operation.</param>
        /// <returns>The feedback for this operation.</returns>
        protected override Feedback CreateFeedback(OperationUnit operationUnit, OperationContext operationContext)
        {
            // The setup may be null here, in which case PositionDifference stays null. The
            // affected lists are copied, and Cast throws on elements of the wrong type.
            var feedback = new ShiftFeedback(operationContext)
            {
                PositionDifference = ShiftAndRotateSetup == null ? null : (IPositionDifference)ShiftAndRotateSetup.Shift,
                AffectedSetups = AffectedSetups.Cast<ISetup>().ToList(),
                AffectedTechnicalPoints = AffectedTechnicalPoints.Cast<ITechnicalPoint>().ToList()
            };
            return feedback;
        }

        #endregion
    }
}
