namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    internal sealed partial class ExtendedProjectionRecord
    {
        /// <summary>
        /// Type code of the extended projection record.
        /// </summary>
        private static class RecordConstants
        {
            internal const string TypeCode = "83";
        }
    }
}
