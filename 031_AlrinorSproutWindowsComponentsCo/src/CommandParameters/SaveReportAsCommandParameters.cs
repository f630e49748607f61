using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Represents the parameter for the SaveAs for report component
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "WPF Converter is only accessible via this type.")]
    public sealed class SaveReportAsCommandParameters : BaseCommandParameters
    {
        private readonly IEnumerable<IArchiveAuditLogEntry> archiveAuditLogEntries;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveReportAsCommandParameters" /> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="archiveAuditLogEntries">The archive audit log entries.</param>
        /// <exception cref="System.ArgumentNullException">Null archiveAuditLogEntries.</exception>
        public SaveReportAsCommandParameters(IDocumentContext documentContext, IEnumerable<IArchiveAuditLogEntry> archiveAuditLogEntries)
            : base(documentContext)
        {
            // An empty sequence is allowed; only null is rejected.
            if (archiveAuditLogEntries == null)
            {
                throw new ArgumentNullException("archiveAuditLogEntries");
            }

            // The sequence is kept as given, not copied, so a lazy source is run each time
            // ArchiveAuditLogEntries is enumerated.
            this.archiveAuditLogEntries = archiveAuditLogEntries;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<IArchiveAuditLogEntry> ArchiveAuditLogEntries
        {
            get { return this.archiveAuditLogEntries; }
        }
    }
}
