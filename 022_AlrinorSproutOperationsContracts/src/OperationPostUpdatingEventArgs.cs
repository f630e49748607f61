namespace Alrinor.Sprout.Operations.Contracts
{
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// Event args for <see cref="IOperation.PostUpdating"/>
    /// </summary>
    public sealed class OperationPostUpdatingEventArgs : OperationEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationPostUpdatingEventArgs"/> class.
        /// </summary>
        /// <param name="operationUnit">The tracking catalog operation unit during whose context the operation is being updated early on it's execution.</param>
        /// <param name="operation">The operation which is being updated early on it's execution.</param>
        /// <param name="mode">The mode of execution of the operation..</param>
        public OperationPostUpdatingEventArgs(ITrackingCatalogOperationUnit operationUnit, IOperation operation, OperationMode mode)
            : base(operationUnit, operation, mode)
        {
        }
    }
}
