namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    internal sealed partial class ProjectionShiftGridFileRecord
    {
        /// <summary>
        /// Type code of the projection shift grid file record.
        /// </summary>
        private static class RecordConstants
        {
            internal const string TypeCode = "85";
        }
    }
}
