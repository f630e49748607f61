using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Simple object due to accommodate screen "cluster" hierarchy for user answer.
    /// </summary>
    public class Cluster
    {
        /// <summary>
        /// Both collections start empty so callers can add to them without a null check;
        /// ClusterSites is not initialised and can be null.
        /// </summary>
        public Cluster()
        {
            ClusterSitesBacking = new List<ClustersXSites>();
            Cells = new List<Cell>();
        }

        /// <summary>
        /// An universal identifer of a cluster server.
        /// </summary>
        [Required]
        public int Id { get; set; }

        /// <summary>
        /// A system identifier of a cluster server.
        /// </summary>
        public int ClusterId { get; set; }

        /// <summary>
        /// A name of a cluster server.
        /// </summary>
        [StringLength(49)]
        public string ClusterName { get; set; }


        /// <summary>
        /// A hostname of a cluster server.
        /// </summary>
        [StringLength(256)]
        public string ClusterServerHostname { get; set; }

        /// <summary>
        /// A port number where cluster server is listening for connections.
        /// </summary>
        public int ClusterServerPort { get; set; }

        public SatelliteSystemFlags SatelliteSystems { get; set; }

        /// <summary>
        /// Determines whether a net file generator is started.
        /// </summary>
        public bool IsStarted { get; set; }

        /// <summary>
        /// Contains system identifiers of stations.
        /// </summary>
        public IList<SiteUniqueId> ClusterSites { get; set; }

        /// <summary>
        /// Collection of cells to be computed on by a net file generator.
        /// </summary>
        public IList<Cell> Cells { get; set; }

        /// <summary>
        /// Information about network server also exist.
        /// </summary>
        /// <remarks>This information may be empty in case where cluster server failed</remarks>
        public int NetworkServerId { get; set; }

        /// <summary>
        /// Information about network server also exist.
        /// </summary>
        /// <remarks>This information may be empty in case where cluster server failed</remarks>
        public string NetworkServerHostname { get; set; }

        /// <summary>
        /// Gets or sets Ids of Sites which belongs to Cluster.
        /// Added for API Czech projection
        /// </summary>
        public int[] ClusterSiteIds { get; set; }

        /// <summary>
        /// Gets or sets Ids of Sites which belongs to Cluster.
        /// Added for API Czech projection and used to connect Clusters with Sites.
        /// </summary>
        public IList<ClustersXSites> ClusterSitesBacking { get; set; }

        /// <summary>
        /// may be removed but since there is no ability to set the network server alone thru the sbc api, this is mandated
        /// </summary>
        [Required]
        public NetworkServer NetworkServer { get; set; }
    }

    /// <summary>
    /// Join entity for the many-to-many link between clusters and sites; ClusterId refers to the
    /// cluster, and SiteId with Site refer to the site.
    /// </summary>
    public class ClustersXSites
    {
        public int ClusterId { get; set; }
        public Cluster Cluster { get; set; }

        public int SiteId { get; set; }
        public Site Site { get; set; }
    }
}
