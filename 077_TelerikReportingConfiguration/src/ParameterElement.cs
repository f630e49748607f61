/*
 * Maps one configuration element with a required key attribute and an optional value attribute
 * onto typed properties, kept in the ConfigurationElement property bag.
 */
using System.Configuration;

namespace Telerik.Reporting.Configuration
{
    /// <summary>
    /// A name/value pair handed to a provider.
    /// </summary>
    public sealed class ParameterElement : ConfigurationElement
    {
        /// <summary>
        /// IsKey makes name the element's identity within its collection.
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        /// <summary>
        /// An absent value attribute reads as the empty string, not null.
        /// </summary>
        [ConfigurationProperty("value", IsRequired = false, DefaultValue = "")]
        public string Value
        {
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }
    }
}
