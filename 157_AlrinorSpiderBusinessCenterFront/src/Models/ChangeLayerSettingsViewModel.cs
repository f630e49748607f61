/*
 * Holds a map layer selection: arrays of region, cluster and cell ids, plus flags and a view-mode
 * string for what to show.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
   public class ChangeLayerSettingsViewModel
    { 
        public int[] Regions { get; set; }
        public int[] Clusters { get; set; }
        public int[] Cells { get; set; }
        public bool SiteSelected { get; set; }
        public bool NetworkStatus { get; set; }
        public string MapTableView { get; set; }
        public bool LogView { get; set; }
    }
}
