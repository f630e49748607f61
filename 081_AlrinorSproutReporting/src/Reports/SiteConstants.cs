namespace Alrinor.Sprout.Reporting.Reports
{
    /// <summary>
    /// The names of the templates that the report pages include.
    /// </summary>
    internal static class SiteConstants
    {
        public const string TemplateStyles = "ReportStyles";

        public const string TemplateHeader = "ReportHeader";

        public const string TemplateScripts = "ReportScripts";

        public const string ComparisonMapReportTemplate = "ReportSectionComparisonMap";

        public const string FlightImageGroupTemplate = "ReportSectionImageGroup";
    }
}
