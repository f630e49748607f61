namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    /// <summary>
    /// A record kind that Conversion.Read knows and skips; only its keyword is read.
    /// </summary>
    internal static class GpsSatellitesRecord
    {
        internal const string Keyword = "38";
    }
}
