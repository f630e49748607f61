/*
 * Carries one cell for display: its ids and name, an optional master site id, site coordinates
 * keyed by site id, and a selection flag.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class CellViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? MasterSiteId { get; set; }
        public int ClusterId { get; set; }
        public Dictionary<string, double[]> SiteLocations { get; set; }

        public bool IsSelected { get; set; }
    }
}
