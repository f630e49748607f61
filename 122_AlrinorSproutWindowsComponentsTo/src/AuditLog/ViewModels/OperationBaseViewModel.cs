/*
 * Base view model for one audit-log operation entry. It captures the entry's creation time and
 * wraps the details, operation name and summary in lazies that call overridable methods on first
 * access. Subclasses supply the details and name, and the summary is derived from the details. The
 * filter text joins the base filter text with the name and details, which forces both lazies.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels
{
    using System;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    internal class OperationBaseViewModel : DomainItemViewModel
    {
        private readonly Operation operation;
        private readonly OperationAuditLogEntry operationAuditLogEntry;

        private readonly DateTime dateTime;
        private readonly FastLazy<string> details;
        private readonly FastLazy<string> operationName;
        private readonly FastLazy<string> summary;

        public OperationBaseViewModel(DomainItemViewModelContext context, OperationAuditLogEntry operationAuditLogEntry, Operation operation = null)
            : base(context, operationAuditLogEntry)
        {
            // Only the entry is required here, because the fallback name in GetOperationName reads
            // its kind. The operation may be null.
            this.operationAuditLogEntry = operationAuditLogEntry ?? throw new ArgumentNullException(nameof(operationAuditLogEntry));
            this.operation = operation;

            this.dateTime = this.operationAuditLogEntry.Created;

            // The virtual methods are bound here but run only on the first Value access. By then,
            // subclass constructors have set their own fields, such as the entry field in
            // ImportOperationViewModel.
            this.details = new FastLazy<string>(this.GetDetailsText);
            this.operationName = new FastLazy<string>(this.GetOperationName);
            this.summary = new FastLazy<string>(this.GetSummaryText);
        }

        public override DateTime DateTime => this.dateTime;

        public FastLazy<string> Details => this.details;

        public override string FilterName => base.FilterName + this.OperationName.Value + this.Details.Value;

        public FastLazy<string> OperationName => this.operationName;

        public FastLazy<string> Summary => this.summary;

        internal virtual string GetSummaryText()
        {
            var text = this.Details.Value;
            // Null or whitespace details are returned unchanged, which also keeps Replace from
            // being called on null.
            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            // Flattens multi-line details onto one line, so "a" + NewLine + "b" becomes "a b".
            return text.Replace(System.Environment.NewLine, " ");
        }

        protected virtual string GetDetailsText()
        {
            return string.Empty;
        }

        protected virtual string GetOperationName()
        {
            // The operation's kind is used when an operation was passed and its kind is not blank.
            // Otherwise the entry's kind is used, and the unknown-operation text is appended in
            // both cases.
            var kind = this.operation?.AuditLogEntryKind;
            if (!string.IsNullOrWhiteSpace(kind))
            {
                return this.operation.AuditLogEntryKind + Resources.AuditLog_UnknownOperation;
            }

            return this.operationAuditLogEntry.AuditLogEntryKind + Resources.AuditLog_UnknownOperation;
        }
    }
}
