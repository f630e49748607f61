namespace Alrinor.Sprout.Operations.Contracts
{
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// Event args for <see cref="IOperation.Failed"/>
    /// </summary>
    public sealed class OperationFailedEventArgs : OperationEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationFailedEventArgs"/> class.
        /// </summary>
        /// <param name="operationUnit">The tracking catalog operation unit during whose context the operation failed.</param>
        /// <param name="operation">The operation which has failed to execute.</param>
        /// <param name="mode">The mode of execution of the operation.</param>
        public OperationFailedEventArgs(ITrackingCatalogOperationUnit operationUnit, IOperation operation, OperationMode mode)
            : base(operationUnit, operation, mode)
        {
        }
    }
}
