using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels
{
    /// <summary>
    /// The view model for a <see cref="SplitLevelLineOperation"/>.
    /// </summary>
    internal class SplitLevelLineOperationViewModel : OperationBaseViewModel
    {
        private readonly SplitLevelLineOperation splitLevelLineOperation;

        /// <summary>
        /// Initializes a new instance of the <see cref="SplitLevelLineOperationViewModel"/> class.
        /// </summary>
        /// <param name="itemContext">The model view domain item context.</param>
        /// <param name="operationAuditLogEntry">The operation audit log entry.</param>
        /// <param name="splitLevelLineOperation">The split level line operation instance.</param>
        public SplitLevelLineOperationViewModel(DomainItemViewModelContext itemContext, OperationAuditLogEntry operationAuditLogEntry, SplitLevelLineOperation splitLevelLineOperation)
            : base(itemContext, operationAuditLogEntry)
        {
            // The operation is stored without a null check; a null argument fails only when the
            // details text is built.
            this.splitLevelLineOperation = splitLevelLineOperation;
        }

        /// <inheritdoc />
        protected override string GetDetailsText()
        {
            var splitLevelLineId = this.splitLevelLineOperation.NewLevelLineId;
            var splitPosition = this.splitLevelLineOperation.SplitIndex;
            // The old line is looked up by application id in the query cache; if it is no longer
            // found, for example after deletion, the name falls back to an empty string instead of
            // failing.
            var levelName = this.Context.DocumentContext.QueryCache.LevelLineApplications.Find(this.splitLevelLineOperation.OldLevelLineApplicationId)?.LineId ?? string.Empty;

            // Argument order must match the resource template's placeholders: old line id, new
            // line id, then split index.
            return string.Format(Properties.Resources.AuditLog_SplitLevelOperation_Details, levelName, splitLevelLineId, splitPosition);
        }

        /// <inheritdoc />
        protected override string GetOperationName()
        {
            return Properties.Resources.AuditLog_SplitLevelOperation_Name;
        }
    }
}
