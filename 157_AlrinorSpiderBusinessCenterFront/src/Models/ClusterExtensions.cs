/*
 * Converts service Cluster and Cell objects into map view models. Their site ids are matched
 * against the given SiteMapMarker list, and each matched site's radian coordinates are turned into
 * degrees. The cluster conversion converts every one of its cells using the same list.
 */
using System;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public static class ClusterExtensions
    {
        /// <summary>
        /// SiteLocations keeps only the sites whose Id is in ClusterSiteIds, keyed by Id text, as
        /// [longitude, latitude] in degrees. A repeated site Id makes ToDictionary throw, and a
        /// null Cells stays null.
        /// </summary>
        public static ClusterViewModel ToViewModel(this Cluster cluster, System.Collections.Generic.IEnumerable<SiteMapMarker> sites)
        {
            var sitesList = sites.ToList();
            return new ClusterViewModel()
            {
                Id = cluster.Id,
                Name = cluster.ClusterName,
                SiteLocations = sitesList.Where(x => cluster.ClusterSiteIds.Contains(x.Id)).ToDictionary(x => x.Id.ToString(), x => new[] { ToDegrees(x.Longitude), ToDegrees(x.Latitude) }),
                IsStarted = cluster.IsStarted,
                Cells = cluster.Cells?.Select(x => x.ToViewModel(sitesList))?.ToArray(),
                ClusterId = cluster.ClusterId,
                NetworkServerHostname = cluster.NetworkServerHostname
            };
        }

        /// <summary>
        /// Example: Math.PI / 2 radians gives 90.0 degrees.
        /// </summary>
        private static double ToDegrees(double radians)
        {
            return radians * (180.0 / Math.PI);
        }

        /// <summary>
        /// MasterSiteId is set only if the master site is present in sites; otherwise it is null.
        /// SiteLocations holds the auxiliary sites together with the master site.
        /// </summary>
        public static CellViewModel ToViewModel(this Cell cell, System.Collections.Generic.IEnumerable<SiteMapMarker> sites)
        {
            var sitesList = sites.ToList();
            return new CellViewModel()
            {
                Id = cell.Id,
                Name = cell.CellName,
                MasterSiteId = sitesList.FirstOrDefault(x=> x.Id == cell.MasterSiteId)?.Id,
                ClusterId = cell.ClusterId,
                SiteLocations = sitesList.Where(x => cell.AuxiliarySiteIds.Contains(x.Id) || (cell.MasterSiteId==x.Id)).ToDictionary(x => x.Id.ToString(), x => new[] { ToDegrees(x.Longitude), ToDegrees(x.Latitude) }),
            };
        }
    }
}
