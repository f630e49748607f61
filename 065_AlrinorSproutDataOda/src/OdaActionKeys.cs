namespace Alrinor.Sprout.Data.Oda
{
    /// <summary>
    /// Log texts of the drawing exports.
    /// </summary>
    internal static class OdaActionKeys
    {
        internal static class DataExport
        {
            internal static class Oda
            {
                internal const string ExportTimeSpent = "Export of {0} took {1} ms.";
            }
        }
    }
}
