/*
 * Binds a required configuration element with one string property, stored in the base element's
 * property bag under a key fetched from a string resource on every get and set.
 */
using System.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Telemetry.Contracts.Configuration
{
    [ExcludeFromCodeCoverage]
    public class InstrumentationKey : ConfigurationElement
    {
        [ConfigurationProperty("value", IsRequired = true)]
        public string Value
        {
          get
          {
            return (string) this[GetResourceString(38)];
          }
          set
          {
            this[GetResourceString(38)] = value;
          }
        }

        private static string GetResourceString(int index)
        {
          return ResourceStrings.NativeLoader.LoadStringResource(index);
        }
    }
}
