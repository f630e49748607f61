using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Operations.Adjustment;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels
{
    /// <summary>
    /// The view model for a <see cref="ComputeNetworkOperation"/>.
    /// </summary>
    internal class ComputeNetworkOperationViewModel : OperationBaseViewModel
    {
        #region Private Fields

        private ComputeNetworkOperation computeNetworkOperation;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComputeNetworkOperationViewModel"/> class.
        /// </summary>
        /// <param name="context">The domain item context.</param>
        /// <param name="operationAuditLogEntry">The operation audit log entry.</param>
        /// <param name="computeNetworkOperation">The compute network operation instance.</param>
        public ComputeNetworkOperationViewModel(DomainItemViewModelContext context, OperationAuditLogEntry operationAuditLogEntry, ComputeNetworkOperation computeNetworkOperation)
            : base(context, operationAuditLogEntry)
        {
            // The operation is stored without a null check, so a null argument only surfaces as an
            // exception when the name or details text is first requested.
            this.computeNetworkOperation = computeNetworkOperation;
        }

        #endregion Constructors

        #region Protected Methods

        /// <inheritdoc/>
        protected override string GetDetailsText()
        {
            // Details and name both embed the translated dimension kind, each through its own
            // localized template.
            return string.Format(Properties.Resources.AuditLog_ComputeNetworkOperation_Details, this.computeNetworkOperation.DimensionKind.GetTranslation());
        }

        /// <inheritdoc/>
        protected override string GetOperationName()
        {
            // The name carries the dimension kind, so network computations on different dimensions
            // produce distinct names, which stay separate when joined inside a composite entry.
            return string.Format(Properties.Resources.AuditLog_ComputeNetworkOperation_Name, this.computeNetworkOperation.DimensionKind.GetTranslation());
        }

        #endregion Protected Methods
    }
}
