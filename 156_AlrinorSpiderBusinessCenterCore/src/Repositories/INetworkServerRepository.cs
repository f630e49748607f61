using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with network server repository.
    /// </summary>
    public interface INetworkServerRepository
    {
        /// <summary>
        /// Pairs specified network servers. If network server already exists should be updated.
        /// </summary>
        /// <param name="networkServer">Network server.</param>
        /// <returns>Network server <see cref="SCNetworkServerDetails"/>. <see cref="PreferencesRequestDto"/>.</returns>
        NetworkServer PairNetworkServer(NetworkServer networkServer);

        /// <summary>
        /// Gets network server based on specified unique id.
        /// </summary>
        /// <param name="uniqueId">Unique identifier.</param>
        /// <returns>Network server <see cref="SCNetworkServerDetails"/>. <see cref="PreferencesRequestDto"/>.
        /// Returns null if network server based on specified unique id doesn't exist in the database.</returns>
        NetworkServer GetNetworkServer(string uniqueId);

        /// <summary>
        /// Gets all the network servers
        /// </summary>
        /// <returns>Network Servers</returns>
        IList<NetworkServer> GetNetworkServers();
    }
}
