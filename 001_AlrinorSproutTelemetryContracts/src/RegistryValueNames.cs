/*
 * Exposes one registry value name as a static property returning a fixed literal.
 */
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Telemetry.Contracts
{
    [ExcludeFromCodeCoverage]
    public static class RegistryValueNames
    {
        public static string AnalyticsAcceptedValueName => "TelemetryAccepted";
    }
}
