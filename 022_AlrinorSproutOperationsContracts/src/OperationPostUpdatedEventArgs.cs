namespace Alrinor.Sprout.Operations.Contracts
{
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// Event args for <see cref="IOperation.PostUpdated"/>
    /// </summary>
    public sealed class OperationPostUpdatedEventArgs : OperationEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationPostUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="operationUnit">The tracking catalog operation unit during whose context the operation has been updated once early on it's execution.</param>
        /// <param name="operation">The operation which has once updated early on it's execution.</param>
        /// <param name="mode">The mode of execution of the operation..</param>
        public OperationPostUpdatedEventArgs(ITrackingCatalogOperationUnit operationUnit, IOperation operation, OperationMode mode)
            : base(operationUnit, operation, mode)
        {
        }
    }
}
