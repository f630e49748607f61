namespace Alrinor.Sprout.Data
{
    /// <summary>
    /// Names used for the audit log entries written by data exchange.
    /// </summary>
    internal static class Constants
    {
        internal static class AuditLogEntryKind
        {
            internal const string Archive = "Archive";
        }

        internal static class Properties
        {
            internal const string FileName = "FileName";

            internal const string ExportResult = "ExportResult";

            internal const string ExportResults = "ExportResults";
        }
    }
}
