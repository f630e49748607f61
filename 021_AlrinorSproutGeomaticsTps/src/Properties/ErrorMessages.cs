namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// Texts of the sets of angles report.
    /// </summary>
    internal static class ErrorMessages
    {
        internal const string sets_of_angles_report = "Sets of angles";
        internal const string sets_of_angles_report_single = "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}";
    }
}
