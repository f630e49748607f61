/*
 * Supplies the configuration system with ServiceEndpointConfiguration elements for a collection
 * section and keys each one by its ServiceName, so entries are identified by service rather than
 * by position.
 */
using System.Configuration;

namespace Alrinor.Sprout.Service.Contracts.Configuration
{
    /// <summary>
    /// Holds configured service endpoint entries.
    /// </summary>
    public class ServiceEndpointConfigurationCollection : ConfigurationElementCollection
    {
        public ServiceEndpointConfiguration this[int index]
        {
            get => this.BaseGet(index) as ServiceEndpointConfiguration;
            set
            {
                // Setting an occupied index first removes the old element and then inserts the new
                // one at that index, so assignment replaces the entry instead of shifting later
                // ones.
                if (this.BaseGet(index) != null)
                {
                    this.BaseRemoveAt(index);
                }

                this.BaseAdd(index, value);
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new ServiceEndpointConfiguration();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The cast holds because CreateNewElement builds this type.
            return ((ServiceEndpointConfiguration)element).ServiceName;
        }
    }
}
