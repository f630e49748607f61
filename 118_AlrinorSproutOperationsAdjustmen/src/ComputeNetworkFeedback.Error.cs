namespace Alrinor.Sprout.Operations.Adjustment
{
  using Alrinor.Sprout.Dom.Adjustment;
  using System.Collections.Generic;

  public partial class ComputeNetworkFeedback
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ComputeNetworkFeedback"/> class that reports one error.
    /// </summary>
    /// <param name="operationContext">The operation context.</param>
    /// <param name="adjustmentError">The adjustment error.</param>
    internal ComputeNetworkFeedback(OperationContext operationContext, IAdjustmentError adjustmentError)
      : base(operationContext)
    {
      this.adjustmentErrors = new List<IAdjustmentError> { adjustmentError };
    }
  }
}
