using System.Configuration;

namespace Telerik.Reporting.Configuration
{
    /// <summary>
    /// A rendering extension named in the Extensions section.
    /// </summary>
    public sealed class ExtensionElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }
    }
}
