using System.Configuration;

namespace Alrinor.Sprout.Service.Contracts.Configuration
{
    /// <summary>
    /// One configured service endpoint: its name and the address the client connects to.
    /// </summary>
    public class ServiceEndpointConfiguration : ConfigurationElement
    {
        /// <summary>
        /// Gets or sets the service name, one of the <see cref="ServicesConfiguration"/> constants.
        /// </summary>
        [ConfigurationProperty(nameof(ServiceName), IsRequired = true, IsKey = true)]
        public string ServiceName
        {
            get => (string)this[nameof(ServiceName)];
            set => this[nameof(ServiceName)] = value;
        }

        /// <summary>
        /// Gets or sets the base address of the service.
        /// </summary>
        [ConfigurationProperty(nameof(EndpointAddress), IsRequired = true)]
        public string EndpointAddress
        {
            get => (string)this[nameof(EndpointAddress)];
            set => this[nameof(EndpointAddress)] = value;
        }
    }
}
