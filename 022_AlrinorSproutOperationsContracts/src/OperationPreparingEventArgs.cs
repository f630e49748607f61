namespace Alrinor.Sprout.Operations.Contracts
{
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// Event args for <see cref="IOperation.Preparing"/>
    /// </summary>
    public sealed class OperationPreparingEventArgs : OperationEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationPreparingEventArgs"/> class.
        /// </summary>
        /// <param name="operationUnit">The tracking catalog operation unit in whose context the operation will be prepared.</param>
        /// <param name="operation">The operation which will be prepared.</param>
        /// <param name="mode">The mode of execution of the operation.</param>
        public OperationPreparingEventArgs(ITrackingCatalogOperationUnit operationUnit, IOperation operation, OperationMode mode)
            : base(operationUnit, operation, mode)
        {
        }
    }
}
