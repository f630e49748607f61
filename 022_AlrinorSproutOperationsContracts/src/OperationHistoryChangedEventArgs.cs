namespace Alrinor.Sprout.Operations.Contracts
{
    using System;
    using Alrinor.Sprout.Dom;

    /// <summary>
    /// Represents data for the OperationHistoryChanged event.
    /// </summary>
    public sealed class OperationHistoryChangedEventArgs : EventArgs
    {
        private readonly OperationAuditLogEntry auditLogEntry;
        private readonly OperationMode mode;

        /// <summary>
        /// Initializes a new instance of the <see cref = "OperationHistoryChangedEventArgs" /> class.
        /// </summary>
        /// <param name="auditLogEntry">The audit log entry which has been appended to the root log entry.</param>
        /// <param name="mode">The mode of the operation, as available in <see cref="OperationHistoryChangedEventArgs.AuditLogEntry"/>.OperationMode.</param>	
        [CLSCompliant(false)]
        public OperationHistoryChangedEventArgs(OperationAuditLogEntry auditLogEntry, OperationMode mode)
        {
            // The entry is required; mode is stored as passed and is not compared with the entry's
            // own mode.
            if (auditLogEntry == null)
            {
                throw new ArgumentNullException("auditLogEntry");
            }
            this.auditLogEntry = auditLogEntry;
            // Mode is kept separately from the entry, so readers do not have to inspect the entry
            // to filter by mode.
            this.mode = mode;
        }

        /// <summary>
        /// Gets the new audit log entry in the operation history.
        /// </summary>
        /// <value>The audit log entry.</value>
        [CLSCompliant(false)]
        public OperationAuditLogEntry AuditLogEntry
        {
            get { return this.auditLogEntry; }
        }

        /// <summary>
        /// Gets the mode of the audit log entry, as obtained from <see cref="OperationHistoryChangedEventArgs.AuditLogEntry"/> .
        /// </summary>
        /// <value>The mode.</value>
        public OperationMode Mode
        {
            get { return this.mode; }
        }
    }
}
