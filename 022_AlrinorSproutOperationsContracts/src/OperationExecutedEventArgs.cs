namespace Alrinor.Sprout.Operations.Contracts
{
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// Event args for <see cref="IOperation.Executed"/>
    /// </summary>
    public sealed class OperationExecutedEventArgs : OperationEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationExecutedEventArgs"/> class.
        /// </summary>
        /// <param name="operationUnit">The tracking catalog operation unit during whose context the operation is executed.</param>
        /// <param name="operation">The operation which has been executed.</param>
        /// <param name="mode">The mode of execution of the operation.</param>
        public OperationExecutedEventArgs(ITrackingCatalogOperationUnit operationUnit, IOperation operation, OperationMode mode)
            : base(operationUnit, operation, mode)
        {
        }
    }
}
