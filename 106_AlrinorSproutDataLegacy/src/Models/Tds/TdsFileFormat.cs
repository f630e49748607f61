/*
 * Holds the two-character tags of the backsight, cut sheet and attribute fields.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Field headers of the TDS backsight, cut sheet and attribute records.
    /// </summary>
    internal static class TdsFileFormat
    {
        /// <summary>
        /// This nested Tokens is a different class from the top-level Tokens in the same namespace.
        /// Inside TdsFileFormat the simple name Tokens means this one, so code elsewhere must write
        /// TdsFileFormat.Tokens to reach it.
        /// </summary>
        internal static class Tokens
        {
            internal const string OccupyPoint = "OP";
            internal const string Back = "BP";
            internal const string Backsight = "BS";
            internal const string BackCircle1 = "BC";
            internal const string Elevation = "EL";
            internal const string Grade = "GR";
            internal const string OffsetLength = "OL";
            internal const string Station = "ST";
            internal const string OffsetDirection = "OD";
            internal const string PointNumber = "PN";
            internal const string Attribute = "AT";
            internal const string Value = "AV";
        }
    }
}
