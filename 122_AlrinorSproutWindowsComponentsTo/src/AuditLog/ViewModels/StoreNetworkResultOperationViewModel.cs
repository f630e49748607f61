/*
 * Audit-log view model for storing a network result. The details are a fixed resource text. The
 * operation name is formatted with the adjustment result's name, or uses a separate resource text
 * when that name is blank.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels
{
    using System;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Operations.Adjustment;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    internal class StoreNetworkResultOperationViewModel : OperationBaseViewModel
    {
        private readonly StoreNetworkResultOperation storeNetworkResultOperation;

        public StoreNetworkResultOperationViewModel(DomainItemViewModelContext context, OperationAuditLogEntry operationAuditLogEntry, StoreNetworkResultOperation storeNetworkResultOperation)
            : base(context, operationAuditLogEntry)
        {
            // The operation is checked here rather than passed to the base, because
            // GetOperationName dereferences it on first lazy access.
            this.storeNetworkResultOperation = storeNetworkResultOperation ?? throw new ArgumentNullException(nameof(storeNetworkResultOperation));
        }

        protected override string GetDetailsText()
        {
            return Resources.AuditLog_StoreNetworkResultOperation_Details;
        }

        protected override string GetOperationName()
        {
            // Null, empty and whitespace-only names all take the blank-name text, so an empty name
            // is never formatted into the message.
            if (string.IsNullOrWhiteSpace(this.storeNetworkResultOperation.AdjustmentResultName))
            {
                return Resources.AuditLog_StoreNetworkResultOperation_Name_EmptyAdjustmentResult;
            }

            return string.Format(Resources.AuditLog_StoreNetworkResultOperation_Name, this.storeNetworkResultOperation.AdjustmentResultName);
        }
    }
}
