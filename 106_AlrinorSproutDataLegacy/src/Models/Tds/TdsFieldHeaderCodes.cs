/*
 * Holds the two-character tags of the GPS point record fields.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Field headers of the TDS GPS point records.
    /// </summary>
    internal static class TdsFieldHeaderCodes
    {
        internal const string PointName = "PN";
        internal const string Description = "--";
        /// <summary>
        /// This is the same text as FieldHeader.Northing, with the trailing space that keeps it two
        /// characters.
        /// </summary>
        internal const string Northing = "N ";
        internal const string Easting = "E ";
        internal const string Elevation = "EL";
        internal const string Azimuth = "AZ";
        internal const string ZenithAngle = "ZE";
        internal const string SlopeDistance = "SD";
        internal const string GpsPointType = "PT";
        /// <summary>
        /// HR is also the text of HeaderParser.HEIGHT_OF_ROD_AT_BS and of
        /// Tokens.Auto3dSurvey_Calibration_HorizontalResidual.
        /// </summary>
        internal const string HeightReferenceToStationPoint = "HR";
        internal const string HeightLaserAtGpsReferencePoint = "HL";
    }
}
