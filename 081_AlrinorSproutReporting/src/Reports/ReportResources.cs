namespace Alrinor.Sprout.Reporting.Reports
{
    /// <summary>
    /// The names of the parameters that the report sections read.
    /// </summary>
    internal static class ReportResources
    {
        public const string ReportSection_TPSMeasurements_TPSMeasurements = "TPSMeasurements";

        public const string ReportSection_TPSMeasurements_FirstNumber = "FirstNumber";
    }
}
