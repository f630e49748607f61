using System;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Persistence.Operations
{
    /// <summary>
    /// EventArgs of prepared operation event.
    /// </summary>
    public sealed class OperationPreparedEventArgs : EventArgs
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationPreparedEventArgs"/> class.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="operation">The operation.</param>
        /// <param name="mode">The operation mode.</param>
        public OperationPreparedEventArgs(ITrackingCatalogOperationUnit operationUnit, IOperation operation, OperationMode mode)
        {
            // The unit is stored as its catalog view, so handlers see it only as an
            // IPersistenceCatalog. Nothing is checked here, so a null unit, operation or mode
            // value passes through unchanged.
            Mode = mode;
            // The operation reference is kept as given, so handlers see the same object the caller
            // prepared.
            Operation = operation;
            PersistenceCatalog = operationUnit;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets the operation mode.
        /// </summary>
        /// <value>The mode.</value>
        public OperationMode Mode { get; private set; }

        /// <summary>
        /// Gets the operation.
        /// </summary>
        /// <value>The operation.</value>
        public IOperation Operation { get; private set; }

        /// <summary>
        /// Gets the persistence catalog.
        /// </summary>
        /// <value>The persistence catalog.</value>
        public IPersistenceCatalog PersistenceCatalog { get; private set; }

        #endregion
    }
}
