namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Audit log entry kinds that operations share as constants.
    /// </summary>
    internal static class AuditLogEntryKinds
    {
        internal const string GROUP_MERGE_AUDIT_LOG_ENTRY_KIND = "MergeImageGroup";
    }
}
