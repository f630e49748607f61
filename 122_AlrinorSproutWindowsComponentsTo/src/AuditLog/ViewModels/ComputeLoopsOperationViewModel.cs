using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Operations.Adjustment;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels
{
    /// <summary>
    /// The view model for a <see cref="ComputeLoopsOperation"/>.
    /// </summary>
    internal class ComputeLoopsOperationViewModel : OperationBaseViewModel
    {
        #region Private Fields

        private readonly ComputeLoopsOperation computeLoopsOperation;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComputeLoopsOperationViewModel"/> class.
        /// </summary>
        /// <param name="context">The domain item context.</param>
        /// <param name="operationAuditLogEntry">The operation audit log entry.</param>
        /// <param name="computeLoopsOperation">The compute loops operation instance.</param>
        public ComputeLoopsOperationViewModel(DomainItemViewModelContext context, OperationAuditLogEntry operationAuditLogEntry, ComputeLoopsOperation computeLoopsOperation)
            : base(context, operationAuditLogEntry)
        {
            // A null operation is rejected here so the format calls below cannot fail later with a
            // null reference when the text is first requested.
            this.computeLoopsOperation = computeLoopsOperation ?? throw new ArgumentNullException(nameof(computeLoopsOperation));
        }

        #endregion Constructors

        #region Protected Methods

        /// <inheritdoc/>
        protected override string GetDetailsText()
        {
            // The dimension kind is translated to readable text before being placed into the
            // localized details template.
            return string.Format(Properties.Resources.AuditLog_ComputeLoopsOperation_Details, this.computeLoopsOperation.DimensionKind.GetTranslation());
        }

        /// <inheritdoc/>
        protected override string GetOperationName()
        {
            // The name is a fixed resource string; unlike the network and pre-analysis entries,
            // the dimension kind appears only in the details, not in the name.
            return Properties.Resources.AuditLog_ComputeLoopsOperation_Name;
        }

        #endregion Protected Methods
    }
}
