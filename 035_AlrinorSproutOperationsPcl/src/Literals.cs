namespace Alrinor.Sprout.Operations.Pcl
{
    /// <summary>
    /// Names that the part's audit log entries use.
    /// </summary>
    internal static class Literals
    {
        internal static class AuditLogEntryProperties
        {
            internal const string ScanGroupId = "ScanGroupId";
        }
    }
}
