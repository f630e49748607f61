using System.Configuration;

namespace Telerik.Reporting.Configuration
{
    /// <summary>
    /// The Cache (and obsolete SessionState) element: the name of the provider to use and the
    /// configured provider elements.
    /// </summary>
    public sealed class CacheSection : ConfigurationElement
    {
        [ConfigurationProperty("provider", IsRequired = false, DefaultValue = "")]
        public string Provider
        {
            get { return (string)this["provider"]; }
            set { this["provider"] = value; }
        }

        [ConfigurationProperty("Providers", IsRequired = false)]
        public ProviderCollection Providers
        {
            get { return (ProviderCollection)this["Providers"]; }
        }
    }
}
