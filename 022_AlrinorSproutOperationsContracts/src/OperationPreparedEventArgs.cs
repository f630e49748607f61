namespace Alrinor.Sprout.Operations.Contracts
{
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// Event args for <see cref="IOperation.Prepared"/>
    /// </summary>
    public sealed class OperationPreparedEventArgs : OperationEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationPreparedEventArgs"/> class.
        /// </summary>
        /// <param name="operationUnit">The tracking catalog operation unit in whose context the operation is prepared.</param>
        /// <param name="operation">The operation which has been prepared.</param>
        /// <param name="mode">The mode of execution of the operation.</param>
        public OperationPreparedEventArgs(ITrackingCatalogOperationUnit operationUnit, IOperation operation, OperationMode mode)
            : base(operationUnit, operation, mode)
        {
        }
    }
}
