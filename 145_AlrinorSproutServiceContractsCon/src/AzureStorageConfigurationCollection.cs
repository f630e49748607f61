/*
 * Supplies the configuration system with AzureStorageConfiguration elements for a collection
 * section and keys each one by its ServiceName, so entries are identified by service rather than
 * by position.
 */
using System.Configuration;

namespace Alrinor.Sprout.Service.Contracts.Configuration
{
    /// <summary>
    /// Holds configured Azure Storage entries.
    /// </summary>
    public class AzureStorageConfigurationCollection : ConfigurationElementCollection
    {
        public AzureStorageConfiguration this[int index]
        {
            get => this.BaseGet(index) as AzureStorageConfiguration;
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
            return new AzureStorageConfiguration();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The cast holds because CreateNewElement builds this type.
            return ((AzureStorageConfiguration)element).ServiceName;
        }
    }
}
