namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Field headers of the TDS location, feature code and line of sight records.
    /// </summary>
    internal static class GsiKeyword
    {
        internal const string PointName = "PN";
        internal const string Description = "--";
        internal const string Easting = "E ";
        internal const string Northing = "N ";
        internal const string Elevation = "EL";
        internal const string Azimuth = "AZ";
        internal const string HeightOfInstrument = "HI";
        internal const string HeightOfRod = "HR";
        internal const string RelativeHorizontalDistance = "HD";
        internal const string RelativeVerticalDistance = "VD";
        internal const string FeatureCodeName = "FC";
    }
}
