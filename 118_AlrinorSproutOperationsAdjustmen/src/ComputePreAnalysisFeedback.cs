namespace Alrinor.Sprout.Operations.Adjustment
{
  using Alrinor.Sprout.Dom.Adjustment;

  /// <summary>
  /// Feedback implementation for <see cref="ComputeNetworkFeedback"/>.
  /// </summary>
  public sealed class ComputePreAnalysisFeedback : ComputeNetworkFeedback
  {
    #region constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ComputePreAnalysisFeedback"/> class.
    /// </summary>
    /// <param name="operationContext">The operation context.</param>
    /// <param name="adjustmentError">The adjustment error.</param>
    /// <exception cref="System.ArgumentNullException">If <paramref name="operationContext"/> is null.</exception>
    internal ComputePreAnalysisFeedback(OperationContext operationContext, IAdjustmentError adjustmentError)
      : base(operationContext, adjustmentError)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ComputePreAnalysisFeedback"/> class.
    /// </summary>
    /// <param name="operationContext">The operation context.</param>
    /// <param name="operationState">The operation state for compute network.</param>
    /// <param name="adjustmentErrors">The adjustment errors.</param>
    /// <exception cref="System.ArgumentNullException">If <paramref name="operationContext"/> is null.</exception>
    internal ComputePreAnalysisFeedback(OperationContext operationContext, OperationState operationState, System.Collections.Generic.IList<IAdjustmentError> adjustmentErrors)
      : base(operationContext, operationState, adjustmentErrors)
    {
    }

    #endregion
  }
}
