namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Join row between a cell and a site.
    /// </summary>
    public class CellsXSites
    {
        public int SiteId { get; set; }
        public Site Site { get; set; }
        public int CellId { get; set; }
        public Cell Cell { get; set; }
    }
}
