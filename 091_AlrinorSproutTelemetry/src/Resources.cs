namespace Alrinor.Sprout.Telemetry
{
    /// <summary>
    /// Log and context texts of the telemetry client.
    /// </summary>
    internal static class Resources
    {
        internal const string TelemetryDisabled = "Telemetry is disabled: the user has not accepted analytics.";

        internal const string TelemetryMachineId = "Telemetry machine id: {0}";

        internal const string ApplicationVersion = "v{0}";

        internal const string TelemetryScreenResolution = "{0}x{1}";
    }
}
