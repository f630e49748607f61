namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Field headers of the TDS sideshot record.
    /// </summary>
    internal static class GsiKeys
    {
        internal const string SLOPE_DISTANCE = "SD";
        internal const string DIFF_HT = "CE";
        internal const string TARGET_HT = "HR";
    }
}
