namespace Alrinor.Sprout.Operations.Contracts
{
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// Event args for <see cref="IOperation.Finalizing"/>
    /// </summary>
    public sealed class OperationFinalizingEventArgs : OperationEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationFinalizingEventArgs"/> class.
        /// </summary>
        /// <param name="operationUnit">The tracking catalog operation unit during whose context the operation is executed.</param>
        /// <param name="operation">The operation which is being finalized.</param>
        /// <param name="mode">The mode of execution of the operation.</param>
        public OperationFinalizingEventArgs(ITrackingCatalogOperationUnit operationUnit, IOperation operation, OperationMode mode)
            : base(operationUnit, operation, mode)
        {
        }
    }
}
