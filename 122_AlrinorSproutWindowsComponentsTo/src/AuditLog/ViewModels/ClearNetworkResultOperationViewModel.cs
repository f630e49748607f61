/*
 * Supplies the audit log texts for an operation that clears a network result. The details text is
 * always the same resource. The name embeds the operation's `AdjustmentResultName`, or uses a
 * separate resource when that name is blank.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Operations.Adjustment;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels
{
    /// <summary>
    /// Log entry view model for a <see cref="ClearNetworkResultOperation" />.
    /// </summary>
    internal class ClearNetworkResultOperationViewModel : OperationBaseViewModel
    {
        #region constructor

        /// <summary>
        /// Create a new instance of the <see cref="ClearNetworkResultOperationViewModel" /> class.
        /// </summary>
        /// <param name="context">The <see cref="TreeItemViewModel" /> context.</param>
        /// <param name="operationAuditLogEntry">The operation audit log entry.</param>
        /// <param name="clearNetworkResultOperation">The clear network result operation</param>
        public ClearNetworkResultOperationViewModel(DomainItemViewModelContext context,
                                                    OperationAuditLogEntry operationAuditLogEntry,
                                                    ClearNetworkResultOperation clearNetworkResultOperation)
            : base(context, operationAuditLogEntry)
        {
            // Rejects a null operation, because `GetOperationName` reads its
            // `AdjustmentResultName` without a check.
            this.clearNetworkResultOperation =
                clearNetworkResultOperation ??
                throw new ArgumentNullException(nameof(clearNetworkResultOperation));
        }

        #endregion

        #region methods

        /// <inheritdoc />
        protected override string GetDetailsText()
        {
            // The details do not depend on the operation's data.
            return Properties.Resources.AuditLog_ClearNetworkResultOperation_Details;
        }

        /// <inheritdoc />
        protected override string GetOperationName()
        {
            // Null, empty and whitespace-only names all select the fixed text, so "   " gives the
            // same result as null.
            if (string.IsNullOrWhiteSpace(clearNetworkResultOperation.AdjustmentResultName))
                return Properties.Resources.AuditLog_ClearNetworkResultOperation_Name_EmptyAdjustmentResult;

            // Any other name, for example "Run A", is inserted as placeholder 0 of the formatted
            // name resource.
            return string.Format(Properties.Resources.AuditLog_ClearNetworkResultOperation_Name,
                                 clearNetworkResultOperation.AdjustmentResultName);
        }

        #endregion

        #region fields

        /// <summary>
        /// Assigned only in the constructor; holds the operation whose result name is shown.
        /// </summary>
        private ClearNetworkResultOperation clearNetworkResultOperation;

        #endregion
    }
}
