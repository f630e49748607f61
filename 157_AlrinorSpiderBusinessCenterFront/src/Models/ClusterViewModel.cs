/*
 * Map data for one cluster: ids, name, started state, site coordinates keyed by site id, its
 * cells, a selection flag and the network server host name.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class ClusterViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsStarted { get; set; }
        public Dictionary<string, double[]> SiteLocations { get; set; }
        public CellViewModel[] Cells { get; set; }

        public int ClusterId { get; set; }

        public bool IsSelected { get; set; }

        public string NetworkServerHostname { get; set; }
    }
}
