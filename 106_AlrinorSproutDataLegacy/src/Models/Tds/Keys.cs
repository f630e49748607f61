namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Field headers of the TDS occupy point, offset and multiple distance records.
    /// </summary>
    internal static class Keys
    {
        internal const string Northing = "N ";
        internal const string Easting = "E ";
        internal const string Elevation = "EL";
        internal const string Description = "--";
        internal const string Sd = "SD";
        internal const string Eho = "EO";
        internal const string Distance = "DI";
    }
}
