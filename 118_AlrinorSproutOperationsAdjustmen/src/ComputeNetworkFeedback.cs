namespace Alrinor.Sprout.Operations.Adjustment
{
  using Alrinor.Sprout.Dom.Adjustment;
  using System.Collections.Generic;

  /// <summary>
  /// The parent class of all ComputeNetworkFeedback-subtypes. It contains the common data for those.
  /// </summary>
  public partial class ComputeNetworkFeedback : Feedback
  {
    #region members

    /// <summary>
    /// The list of AdjustmentError % IAdjustmentError that should be reported to the caller
    /// </summary>
    private readonly List<IAdjustmentError> adjustmentErrors;

    #endregion

    #region constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="ComputeNetworkFeedback"/> class.
    /// </summary>
    /// <param name="operationContext">The operation context.</param>
    /// <param name="operationState">The operation state.</param>
    /// <param name="adjustmentErrors">The adjustment errors.</param>
    /// <exception cref="System.ArgumentNullException">If <paramref name="operationContext"/> is null.</exception>
    internal ComputeNetworkFeedback(OperationContext operationContext, OperationState operationState, IList<IAdjustmentError> adjustmentErrors)
      : base(operationContext, operationState)
    {
      // Copies the caller's list into a list this object owns, so later changes to the passed list
      // are not seen here. A null adjustmentErrors makes AddRange throw ArgumentNullException.
      this.adjustmentErrors = new List<IAdjustmentError>();
      AdjustmentErrors.AddRange(adjustmentErrors);
    }

    #endregion

    #region properties
    /// <summary>
    /// Gets the list of AdjustmentError IAdjustmentError that should be reported to the caller
    /// </summary>
    /// <value>The adjustment errors.</value>
    public List<IAdjustmentError> AdjustmentErrors
    {
      get
      {
        // Returns the live internal list, not a copy; callers that add or remove items change what
        // this feedback reports.
        return this.adjustmentErrors;
      }
    }
    #endregion
  }
}
