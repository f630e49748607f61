namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    /// <summary>
    /// Fixed texts of the NGS vector (baseline) record.
    /// </summary>
    internal static class TextFormat
    {
        internal const string Dat_BaselineCode = "C";
        internal const string Dat_BaselineRejected = "R";
        internal const string Dat_BaselineNotRejected = " ";
        internal const string Dat_Reserved = "          ";
        internal const string Dat_InvalidSerialNumber = "The station serial number {0} is not between 0 and 9999.";
    }
}
