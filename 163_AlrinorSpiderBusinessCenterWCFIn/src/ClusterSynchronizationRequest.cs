/*
 * Wraps the list of clusters sent for synchronization in one request object.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class ClusterSynchronizationRequest
    {
        [DataMember]
        public IList<Cluster> Clusters { get; set; }
    }
}
