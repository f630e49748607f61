using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// A network cell of a cluster: a master site and its auxiliary sites, held both as objects
    /// and as ids.
    /// </summary>
    public class Cell
    {
        public int Id { get; set; }
        public int CellId { get; set; }
        public string CellName { get; set; }
        public Site MasterSiteBacking { get; set; }
        public SiteUniqueId MasterSite { get; set; }
        public IList<SiteUniqueId> AuxiliarySites { get; set; }
        public int ClusterId { get; set; }
        public int[] AuxiliarySiteIds { get; set; }
        public int? MasterSiteId { get; set; }
        public Cluster Cluster { get; set; }
        public IList<CellsXSites> SiteCells { get; set; }
    }
}
