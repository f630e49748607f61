/*
 * Reads a configuration section holding two required collections, Azure Storage entries and
 * service endpoint entries, and exposes it through a lazily loaded shared instance. The first read
 * of Instance triggers LoadServicesConfiguration, which asks ConfigurationManager for the section
 * named after this class. Later reads return that same object. The string constants hold service
 * names for the program.
 */
using System;
using System.Configuration;

namespace Alrinor.Sprout.Service.Contracts.Configuration
{
    /// <summary>
    /// Handles the service endpoints.
    /// </summary>
    public sealed class ServicesConfiguration : System.Configuration.ConfigurationSection
    {
        public const string AssetsProxyService = "AssetsProxyService";
        public const string GNSSDataRepositoryService = "GNSSDataRepository";
        public const string GNSSReferenceStationRepositoryService = "ReferenceStationRepository";
        public const string LocalizationRepositoryService = "LocalizationRepository";
        public const string LocalizationStorageService = "LocalizationStorage";
        public const string ProcoreService = "ProcoreService";
        public const string ProcoreLoginService = "ProcoreLoginService";

        public const string TelematicsService = "TelematicsService";

        /// <summary>
        /// Retrieves the singleton instance.
        /// </summary>
        public static ServicesConfiguration Instance => InstanceValue.Value;
        /// <summary>
        /// Lazy with its default thread-safe mode runs the loader at most once, even if several
        /// threads read Instance at the same time.
        /// </summary>
        private static readonly Lazy<ServicesConfiguration> InstanceValue = new Lazy<ServicesConfiguration>(LoadServicesConfiguration);

        /// <summary>
        /// Gets or sets the <see cref="AzureStorageConfigurationCollection"/> instance.
        /// </summary>
        [ConfigurationCollection(typeof(AzureStorageConfigurationCollection), AddItemName = "AzureStorage")]
        [ConfigurationProperty("AzureStorageServices", IsRequired = true)]
        public AzureStorageConfigurationCollection AzureStorageElements
        {
            // The key must match the name in the ConfigurationProperty attribute above, otherwise
            // the lookup does not reach this collection.
            get => (AzureStorageConfigurationCollection)this["AzureStorageServices"];
            set => this["AzureStorageServices"] = value;
        }

        /// <summary>
        /// Gets or sets the <see cref="ServiceEndpointConfigurationCollection"/> instance.
        /// </summary>
        [ConfigurationCollection(typeof(ServiceEndpointConfigurationCollection), AddItemName = "service")]
        [ConfigurationProperty("EndpointServices", IsRequired = true)]
        public ServiceEndpointConfigurationCollection ServiceEndpoints
        {
            get => (ServiceEndpointConfigurationCollection)this["EndpointServices"];
            set => this["EndpointServices"] = value;
        }

        private static ServicesConfiguration LoadServicesConfiguration()
        {
            // When the file has no such section, GetSection returns null and a fresh instance is
            // used instead, so callers never receive null.
            return ((ServicesConfiguration)ConfigurationManager.GetSection(nameof(ServicesConfiguration))) ?? new ServicesConfiguration();
        }
    }
}
