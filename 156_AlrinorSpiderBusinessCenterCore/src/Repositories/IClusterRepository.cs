using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with clusters.
    /// </summary>
    public interface IClusterRepository
    {
        /// <summary>
        /// Sets spider clusters.
        /// </summary>
        /// <param name="networkServerName">Network server.</param>
        /// <param name="clusterSynchronizationRequestRequest">New clusters.</param>
        /// <returns><c>true</c> if clusters are updated, probably when there is new cluster, or <c>false</c> when there was no changes.</returns>
        bool SetSpiderClusters(string networkServerName, ClusterSynchronizationRequest clusterSynchronizationRequestRequest);

        /// <summary>
        /// Gets the all clusters.
        /// </summary>
        IList<Cluster> GetAllClusters();
    }
}
