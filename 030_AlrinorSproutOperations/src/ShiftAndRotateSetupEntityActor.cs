using System;
using System.Linq;

using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// This actor reports the shifted and rotated setup of an operation
    /// together with the affected setups and technical points.
    /// </summary>
    internal sealed class ShiftAndRotateSetupEntityActor : Actor
    {
        /// <summary>
        /// The two delegates are handed to the base Actor, which supplies the ShiftAndRotateSetup
        /// and affected-entity lists that CreateFeedback reads.
        /// </summary>
        internal ShiftAndRotateSetupEntityActor(
            OperationContext operationContext,
            Func<OperationUnit, ShiftAndRotateSetup> establishShiftAndRotateSetup,
            Action<OperationUnit, Actor> establishAffectedEntities)
            : base(operationContext, establishShiftAndRotateSetup, establishAffectedEntities)
        {
        }

        #region Actor overrides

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
            // The affected lists are copied with ToList, so later changes to the actor's
            // collections do not reach the feedback. Cast throws if any element is not an ISetup
            // or ITechnicalPoint.
            var feedback = new ShiftAndRotateSetupFeedback(operationContext)
            {
                ShiftAndRotateSetup = ShiftAndRotateSetup,
                AffectedSetups = AffectedSetups.Cast<ISetup>().ToList(),
                AffectedTechnicalPoints = AffectedTechnicalPoints.Cast<ITechnicalPoint>().ToList()
            };
            return feedback;
        }

        #endregion
    }
}
