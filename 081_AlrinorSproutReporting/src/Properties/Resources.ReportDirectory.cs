/*
 * Adds the ReportDirectory texts to the shared Resources class as getters that look up their key
 * through ResourceManager with resourceCulture on each read.
 */
namespace Alrinor.Sprout.Reporting.Properties {
    // The texts that ReportDirectory logs and throws with, which no designer piece declares.
    public partial class Resources {
        public static string MissingParameters => ResourceManager.GetString("MissingParameters", resourceCulture);
        public static string ReportTemplateCompileTiming => ResourceManager.GetString("ReportTemplateCompileTiming", resourceCulture);
        public static string ReportGenerationTiming => ResourceManager.GetString("ReportGenerationTiming", resourceCulture);
        /// <summary>
        /// The key string must match the resource entry literally, underscores included, because
        /// the getter passes it on unchanged.
        /// </summary>
        public static string ReportDirectory_Error_no_report_for_given_category => ResourceManager.GetString("ReportDirectory_Error_no_report_for_given_category", resourceCulture);
        public static string ErrorReadingReport => ResourceManager.GetString("ErrorReadingReport", resourceCulture);
        public static string ReportsDiscovered => ResourceManager.GetString("ReportsDiscovered", resourceCulture);
    }
}
