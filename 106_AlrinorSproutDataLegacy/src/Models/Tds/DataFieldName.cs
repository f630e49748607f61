/*
 * Holds the two-character tags that identify the fields of a traverse record.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Field headers of the TDS traverse record.
    /// </summary>
    internal static class DataFieldName
    {
        internal const string OccupyPoint = "OP";
        internal const string ForesightPoint = "FP";
        internal const string AngleRight = "AR";
        internal const string AngleLeft = "AL";
        internal const string DeflectionRight = "DR";
        internal const string DeflectionLeft = "DL";
        internal const string Azimuth = "AZ";
        internal const string Zenith = "ZE";
        internal const string SlopeDistance = "SD";
        internal const string HorizontalDistance = "HD";
        internal const string HeightDifference = "CE";
        /// <summary>
        /// Every tag here is exactly two characters. Description uses two hyphens, the same text
        /// that FieldHeader and TdsFieldHeaderCodes use.
        /// </summary>
        internal const string Description = "--";
    }
}
