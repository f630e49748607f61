using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Tools.Properties;

namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels
{
    /// <summary>
    /// Log entry view model for a <see cref="CleanCoordinateSystemsOperation" />.
    /// </summary>
    internal class CleanCoordinateSystemsOperationViewModel : OperationBaseViewModel
    {
        #region constructor

        /// <summary>
        /// Create a new instance of the <see cref="CleanCoordinateSystemsOperationViewModel" /> class.
        /// </summary>
        /// <param name="itemContext">The <see cref="TreeItemViewModel" /> context.</param>
        /// <param name="operationAuditLogEntry">The operation audit log entry.</param>
        public CleanCoordinateSystemsOperationViewModel(DomainItemViewModelContext itemContext,
                                                        OperationAuditLogEntry operationAuditLogEntry)
            : base(itemContext, operationAuditLogEntry) { }

        #endregion

        #region methods

        /// <inheritdoc />
        protected override string GetOperationName()
        {
            // Only the name is overridden, and this constructor takes no operation, so the entry
            // shows whatever details text the base class gives.
            return Properties.Resources.AuditLog_CleanCoordinateSystemsOperation_Name;
        }

        #endregion
    }
}
