/*
 * Collects the two-character tags for point, receiver and antenna, offset, ellipsoid and control
 * point fields, which are matched as exact strings.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Field headers of TDS records, as Conversion.GetFieldHeaders splits them.
    /// </summary>
    internal static class FieldHeader
    {
        internal const string PointName = "PN";
        internal const string Description = "--";
        /// <summary>
        /// Northing and Easting end in a space so that they stay two characters; a tag trimmed to
        /// "N" or "E" does not match them.
        /// </summary>
        internal const string Northing = "N ";
        internal const string Easting = "E ";
        internal const string Elevation = "EL";
        internal const string SlopeDistance = "SD";
        internal const string Zenith = "ZE";
        internal const string DerivationCode = "DC";
        /// <summary>
        /// AT is also the text of TdsFileFormat.Tokens.Attribute, so the text alone does not tell
        /// these two fields apart.
        /// </summary>
        internal const string AntennaType = "AT";
        internal const string RxType = "RT";
        internal const string RxSerialNumber = "RS";
        internal const string Antenna = "AN";
        internal const string AntennaIndex = "AI";
        internal const string AntennaSerialNumber = "AS";
        internal const string TapeAdjustment = "TA";
        internal const string VerticalOffset = "VO";
        internal const string HorizontalOffset = "HO";
        internal const string EllipsoidIdentifier = "ID";
        /// <summary>
        /// RA is the same text as Fields.EllipsoidRadius.
        /// </summary>
        internal const string SemiMajorRadius = "RA";
        internal const string EccentricitySquared = "ES";
        internal const string ControlPointLatitude = "LA";
        internal const string ControlPointLongitude = "LN";
        internal const string ControlPointEllipsHeight = "EH";
        internal const string GeoidModelIndex = "GM";
    }
}
