using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with configurations
    /// </summary>
    public interface IConfigurationRepository
    {
        /// <summary>
        /// Gets all the configurations
        /// </summary>
        IList<ConfigurationEntity> GetConfiguration();

        /// <summary>
        /// Gets the configuration
        /// </summary>
        /// <param name="configurationKey">configuration key</param>
        ConfigurationEntity GetConfiguration(string configurationKey);

        /// <summary>
        /// Updates configurations
        /// </summary>
        /// <param name="entities">configuration entities</param>
        /// <param name="createdByUserId">created by user id</param>
        void UpdateConfiguration(IList<ConfigurationEntity> entities, int createdByUserId);
        
        /// <summary>
        /// Gets the configurations identified by keys
        /// </summary>
        /// <param name="keys">configuration keys</param>
        /// <returns>Dictionary of key / value for requested keys from configuration repository.</returns>
        IDictionary<string, string> GetConfigurations(string[] keys);
    }
}
