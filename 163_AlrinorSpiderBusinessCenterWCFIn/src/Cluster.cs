/*
 * Describes a cluster server: its host and port, enabled satellite systems, started state, its
 * cells and sites, and its network server.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class Cluster
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int ClusterId { get; set; }

        [DataMember]
        public string ClusterName { get; set; }

        [DataMember]
        public string ClusterServerHostname { get; set; }

        [DataMember]
        public int ClusterServerPort { get; set; }

        /// <summary>
        /// The flag set travels as one int. For example, setting 5 stores (SatelliteSystemFlags)5
        /// and reading back yields 5, whatever bits the enum names.
        /// </summary>
        [DataMember]
        public int SatelliteSystemsNumeric { get { return (int)SatelliteSystems; } set { SatelliteSystems = (SatelliteSystemFlags)value; } }

        [IgnoreDataMember]
        public SatelliteSystemFlags SatelliteSystems { get; set; }

        [DataMember]
        public bool IsStarted { get; set; }

        [DataMember]
        public IList<SiteUniqueId> ClusterSites { get; set; }

        [DataMember]
        public IList<Cell> Cells { get; set; }

        [DataMember]
        public int NetworkServerId { get; set; }

        [DataMember]
        public string NetworkServerHostname { get; set; }

        /// <summary>
        /// ClusterSites, ClusterSiteIds and ClusterSitesBacking describe site membership in three
        /// ways, and nothing here keeps them in step.
        /// </summary>
        [DataMember]
        public int[] ClusterSiteIds { get; set; }

        [DataMember]
        public IList<ClustersXSites> ClusterSitesBacking { get; set; }
        
        [DataMember]
        public NetworkServer NetworkServer { get; set; }
    }
}
