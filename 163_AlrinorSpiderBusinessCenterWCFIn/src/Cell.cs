/*
 * Describes a cell within a cluster, naming one master site and any auxiliary sites in several
 * forms: full objects, unique ids, plain int ids and link records.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class Cell
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int CellId { get; set; }

        [DataMember]
        public string CellName { get; set; }

        /// <summary>
        /// MasterSiteBacking, MasterSite and MasterSiteId are independent properties, and nothing
        /// in this class keeps them pointing at the same site.
        /// </summary>
        [DataMember]
        public Site MasterSiteBacking { get; set; }
        [DataMember]
        public SiteUniqueId MasterSite { get; set; }

        [DataMember]
        public IList<SiteUniqueId> AuxiliarySites { get; set; }

        [DataMember]
        public int ClusterId { get; set; }

        [DataMember]
        public int[] AuxiliarySiteIds { get; set; }

        [DataMember]
        public int? MasterSiteId { get; set; }

        [DataMember]
        public Cluster Cluster { get; set; }

        [DataMember]
        public IList<CellsXSites> SiteCells { get; set; }
    }
}
