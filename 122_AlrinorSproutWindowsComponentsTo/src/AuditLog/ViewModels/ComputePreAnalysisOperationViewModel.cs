using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Operations.Adjustment;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels
{
    /// <summary>
    /// The view model for a <see cref="ComputePreAnalysisOperation"/>.
    /// </summary>
    internal class ComputePreAnalysisOperationViewModel : OperationBaseViewModel
    {
        #region Private Fields

        private readonly ComputePreAnalysisOperation computePreAnalysisOperation;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComputePreAnalysisOperationViewModel"/> class.
        /// </summary>
        /// <param name="context">The domain item context.</param>
        /// <param name="operationAuditLogEntry">The operation audit log entry.</param>
        /// <param name="computePreAnalysisOperation">The compute pre analysis operation instance.</param>
        public ComputePreAnalysisOperationViewModel(DomainItemViewModelContext context, OperationAuditLogEntry operationAuditLogEntry, ComputePreAnalysisOperation computePreAnalysisOperation)
            : base(context, operationAuditLogEntry)
        {
            // Rejecting null at construction keeps the failure at creation time rather than when
            // the text is later built for display.
            this.computePreAnalysisOperation = computePreAnalysisOperation ?? throw new ArgumentNullException(nameof(computePreAnalysisOperation));
        }

        #endregion Constructors

        #region Protected Methods

        /// <inheritdoc/>
        protected override string GetDetailsText()
        {
            // The dimension kind is passed through its translation so the details read in the
            // user's language rather than as an enum name.
            return string.Format(Properties.Resources.AuditLog_ComputePreAnalysisOperation_Details, this.computePreAnalysisOperation.DimensionKind.GetTranslation());
        }

        /// <inheritdoc/>
        protected override string GetOperationName()
        {
            // The name also carries the translated dimension kind, matching the network
            // computation entry rather than the loops entry.
            return string.Format(Properties.Resources.AuditLog_ComputePreAnalysisOperation_Name, this.computePreAnalysisOperation.DimensionKind.GetTranslation());
        }

        #endregion Protected Methods
    }
}
