namespace Alrinor.Sprout.Operations.Contracts
{
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// Event args for <see cref="IOperation.Cancelled"/>
    /// </summary>
    public sealed class OperationCancelledEventArgs : OperationEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationCancelledEventArgs"/> class.
        /// </summary>
        /// <param name="operationUnit">The tracking catalog operation unit during whose context the operation was cancelled.</param>
        /// <param name="operation">The operation which was cancelled.</param>
        /// <param name="mode">The mode of execution of the operation.</param>
        public OperationCancelledEventArgs(ITrackingCatalogOperationUnit operationUnit, IOperation operation, OperationMode mode)
            : base(operationUnit, operation, mode)
        {
        }
    }
}
