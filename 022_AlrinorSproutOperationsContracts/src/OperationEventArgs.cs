namespace Alrinor.Sprout.Operations.Contracts
{
    using System;
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// Represents the base class for all event args of Operation.
    /// </summary>
    public abstract class OperationEventArgs : EventArgs
    {
        private readonly OperationMode mode;
        private readonly IOperation operation;
        private readonly ICatalogOperationUnitProvider operationUnitProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationEventArgs"/> class.
        /// </summary>
        /// <param name="operationUnit">The tracking catalog operation unit in whose context the operation was raised.</param>
        /// <param name="operation">The operation.</param>
        /// <param name="mode">The mode.</param>
        protected OperationEventArgs(ITrackingCatalogOperationUnit operationUnit, IOperation operation, OperationMode mode)
        {
            // Both the unit and the operation are required; mode is a value type and is stored
            // unchecked.
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }
            if (operation == null)
            {
                throw new ArgumentNullException("operation");
            }
            // Only the provider is kept, not the unit itself, so the args can be read after the
            // unit ends. The cast assumes every tracking unit also implements
            // ICatalogOperationUnit; any other implementation throws InvalidCastException here.
            this.operationUnitProvider = ((ICatalogOperationUnit) operationUnit).OperationUnitProvider;
            this.operation = operation;
            this.mode = mode;
        }

        /// <summary>
        /// Gets the mode of operation.
        /// </summary>
        /// <value>The mode.</value>
        public OperationMode Mode
        {
            get { return this.mode; }
        }

        /// <summary>
        /// Gets the operation.
        /// </summary>
        /// <value>The operation.</value>
        public IOperation Operation
        {
            get { return this.operation; }
        }

        /// <summary>
        /// Gets the operation unit provider.
        /// </summary>
        /// <value>The operation unit provider.</value>
        public ICatalogOperationUnitProvider OperationUnitProvider
        {
            get { return this.operationUnitProvider; }
        }
    }
}
