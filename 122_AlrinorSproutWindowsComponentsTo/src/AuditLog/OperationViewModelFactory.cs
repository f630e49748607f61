/*
 * Chooses which audit log view model represents a recorded operation. An `OperationAuditLogEntry`
 * can come in alone, in which case the operation is first rebuilt from it, or together with an
 * operation that already exists. Either way, the second overload compares the operation against
 * known runtime types in a fixed order. The first match builds a dedicated view model. Any other
 * type gets the generic `OperationBaseViewModel`.
 */
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Adjustment;
using Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog
{
    /// <summary>
    /// Create view models for <see cref="Operation" /> log entries.
    /// </summary>
    internal abstract class OperationViewModelFactory
    {
        #region methods

        /// <summary>
        /// Create a sepcific view model for the operation.
        /// </summary>
        /// <param name="domainItemViewModelContext"></param>
        /// <param name="auditLogEntry"></param>
        /// <returns></returns>
        public static OperationBaseViewModel CreateViewModel(DomainItemViewModelContext domainItemViewModelContext,
                                                             OperationAuditLogEntry auditLogEntry)
        {
            // Rebuilds the operation from the entry, then hands off to the other overload, so both
            // entry points share one type switch.
            Operation operation = Operation.FromAuditLogEntry(auditLogEntry);
            return CreateViewModel(domainItemViewModelContext, operation, auditLogEntry);
        }

        /// <summary>
        /// Create a view model for a specific operation.
        /// </summary>
        /// <param name="domainItemViewModelContext">The <see cref="TreeItemViewModel" /> context.</param>
        /// <param name="operation">The operation</param>
        /// <param name="auditLogEntry">The operation's audit log entry</param>
        /// <returns></returns>
        public static OperationBaseViewModel CreateViewModel(DomainItemViewModelContext domainItemViewModelContext,
                                                             Operation operation, OperationAuditLogEntry auditLogEntry)
        {
            // The checks run top to bottom and the first matching type wins. An operation type
            // that derives from a type tested earlier would be caught by the earlier branch.
            if (operation is CompositeOperation compositeOperation)
                return new CompositeOperationViewModel(domainItemViewModelContext, auditLogEntry, compositeOperation);

            // This is the only dedicated view model created from the entry alone; the operation
            // instance is not passed to it.
            if (operation is ImportOperation)
                return new ImportOperationViewModel(domainItemViewModelContext, auditLogEntry);

            // Each pattern match both tests the type and binds a typed variable, so the
            // specialised view model gets the operation without a separate cast.
            if (operation is SplitLevelLineOperation splitLevelLineOperation)
                return new SplitLevelLineOperationViewModel(domainItemViewModelContext, auditLogEntry,
                                                            splitLevelLineOperation);

            if (operation is ChangeMeasurementFlagsOperation changeMeasurementFlagsOperation)
                return new ChangeMeasurementFlagsOperationViewModel(domainItemViewModelContext, auditLogEntry,
                                                                    changeMeasurementFlagsOperation);

            if (operation is ComputeNetworkOperation computeNetworkOperation)
                return new ComputeNetworkOperationViewModel(domainItemViewModelContext, auditLogEntry,
                                                            computeNetworkOperation);

            if (operation is ClearNetworkResultOperation clearNetworkResultOperation)
                return new ClearNetworkResultOperationViewModel(domainItemViewModelContext, auditLogEntry,
                                                                clearNetworkResultOperation);

            if (operation is ComputeLoopsOperation computeLoopsOperation)
                return new ComputeLoopsOperationViewModel(domainItemViewModelContext, auditLogEntry,
                                                          computeLoopsOperation);

            if (operation is StoreNetworkResultOperation storeNetworkResultOperation)
                return new StoreNetworkResultOperationViewModel(domainItemViewModelContext, auditLogEntry,
                                                                storeNetworkResultOperation);

            if (operation is ComputePreAnalysisOperation computePreAnalysisOperation)
                return new ComputePreAnalysisOperationViewModel(domainItemViewModelContext, auditLogEntry,
                                                                computePreAnalysisOperation);

            // Fallback for any operation type not matched above: the base view model takes the
            // untyped operation along with the entry.
            return new OperationBaseViewModel(domainItemViewModelContext, auditLogEntry, operation);
        }

        #endregion
    }
}
