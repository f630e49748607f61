namespace Alrinor.Sprout.Telemetry
{
    /// <summary>
    /// Names of the custom properties the client adds, and the stored "declined" answer.
    /// </summary>
    public sealed partial class TelemetryClient
    {
        private const string CustomPropertyFeatureCategoryKey = "FeatureCategory";

        private const string CustomPropertyCrashKey = "Crash";

        private const string CustomPropertyTaskCrashKey = "TaskCrash";

        private const string AnalyticsRejectedValue = "0";
    }
}
