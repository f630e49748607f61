/*
 * Carries the list of clusters to synchronize in one request.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class ClusterSynchronizationRequest
    {
        public IList<Cluster> Clusters { get; set; }
    }
}
