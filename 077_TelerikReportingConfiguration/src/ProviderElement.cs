/*
 * Binds a provider configuration element to typed properties: a required key name, an optional
 * type string and a nested parameter collection, all read through the base class indexer.
 */
using System.Configuration;

namespace Telerik.Reporting.Configuration
{
    /// <summary>
    /// A named provider with its assembly qualified type name and its parameters.
    /// </summary>
    public sealed class ProviderElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        /// <summary>
        /// A missing type attribute reads as the empty string. Nothing here checks that it names a
        /// loadable type.
        /// </summary>
        [ConfigurationProperty("type", IsRequired = false, DefaultValue = "")]
        public string Type
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }

        /// <summary>
        /// The nested element name is Parameters with a capital P. The property has no setter, so
        /// entries change through the returned collection.
        /// </summary>
        [ConfigurationProperty("Parameters", IsRequired = false)]
        public ParameterCollection Parameters
        {
            get { return (ParameterCollection)this["Parameters"]; }
        }
    }
}
