/*
 * A sealed subclass of ComputeNetworkFeedback that adds no members and only forwards its two
 * internal constructors to the base class.
 */
using System.Collections.Generic;

using Alrinor.Sprout.Dom.Adjustment;

namespace Alrinor.Sprout.Operations.Adjustment
{
    public sealed class ComputeLoopsFeedback : ComputeNetworkFeedback
    {
        internal ComputeLoopsFeedback( OperationContext operationContext, IAdjustmentError adjustmentError )
            : base( operationContext, adjustmentError )
        { }

        /// <summary>
        /// Takes an explicit operation state and a list of errors instead of a single error.
        /// </summary>
        internal ComputeLoopsFeedback( OperationContext operationContext, OperationState operationState, IList<IAdjustmentError> adjustmentErrors )
            : base( operationContext, operationState, adjustmentErrors )
        { }
    }
}
