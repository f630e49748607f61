/*
 * Exposes one shared telemetry configuration section, read from the application configuration on
 * first use of ActiveConfiguration, or an empty section when none is registered.
 */
using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Telemetry.Contracts.Configuration
{
    [ExcludeFromCodeCoverage]
    public sealed class TelemetryConfiguration : ConfigurationSection
    {
        private static readonly Lazy<TelemetryConfiguration> TelemetryConfigurationField;
        private static readonly int allowTimeForFlushing;

        public static TelemetryConfiguration ActiveConfiguration => TelemetryConfigurationField.Value;

        public static int AllowTimeForFlushing => allowTimeForFlushing;

        [ConfigurationProperty("instrumentationKey", IsRequired = true)]
        public InstrumentationKey InstrumentationKey
        {
          get
          {
            return (InstrumentationKey) this[GetResourceString(52)];
          }
          set
          {
            this[GetResourceString(52)] = value;
          }
        }

        private static TelemetryConfiguration LoadTelemetryConfiguration()
        {
          // The cast throws InvalidCastException when the section found has another type; a null
          // result is handled by the fallback below.
          TelemetryConfiguration configurationSection = (TelemetryConfiguration) ConfigurationManager.GetSection(GetResourceString(92));
          if (configurationSection != null)
            return configurationSection;
          return new TelemetryConfiguration();
        }

        static TelemetryConfiguration()
        {
          // Lazy in its default mode runs the loader at most once, even under concurrent first
          // reads, so all callers share one instance; AllowTimeForFlushing is fixed at 1000.
          TelemetryConfigurationField = new Lazy<TelemetryConfiguration>(new Func<TelemetryConfiguration>(LoadTelemetryConfiguration));
          allowTimeForFlushing = 1000;
        }

        private static string GetResourceString(int index)
        {
          return ResourceStrings.NativeLoader.LoadStringResource(index);
        }
    }
}
