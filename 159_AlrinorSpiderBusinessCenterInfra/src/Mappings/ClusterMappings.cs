/*
 * Copies stored clusters and cells into new objects for callers, in which sites are named by their
 * unique ids. The AssignFromCoreToDb methods copy the plain columns; the same methods also fill
 * the new objects, so both directions share one list of copied fields.
 */
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Mappings
{
    /// <summary>
    /// Copies between stored clusters and cells and the ones that callers see, where sites are
    /// named by their unique ids.
    /// </summary>
    internal static class ClusterMappings
    {
        internal static Cluster ToCoreModel(this Cluster cluster)
        {
            // Entries with no loaded site or a null unique id are dropped; a null backing
            // collection gives a null list, not an empty one.
            var result = new Cluster
            {
                Id = cluster.Id,
                NetworkServerId = cluster.NetworkServerId,
                ClusterSites = cluster.ClusterSitesBacking?.Select(x => x.Site?.SiteUniqueId).Where(x => x != null).ToList(),
                Cells = cluster.Cells?.Select(ToCoreModel).ToList()
            };
            // Fills the plain columns of the new object from the stored one; NetworkServerId is
            // copied again, with the same value.
            result.AssignFromCoreToDb(cluster, cluster.NetworkServerId);
            return result;
        }

        private static Cell ToCoreModel(Cell cell)
        {
            // MasterSite is null when the master site backing row was not loaded.
            var result = new Cell
            {
                Id = cell.Id,
                ClusterId = cell.ClusterId,
                MasterSiteId = cell.MasterSiteId,
                MasterSite = cell.MasterSiteBacking?.SiteUniqueId,
                AuxiliarySites = cell.SiteCells?.Select(x => x.Site?.SiteUniqueId).Where(x => x != null).ToList()
            };
            // Copies CellId and CellName, the only plain columns not set above.
            result.AssignFromCoreToDb(cell);
            return result;
        }

        /// <summary>
        /// Id and the site and cell lists are not touched; networkServerId is passed in separately,
        /// so the caller chooses the parent even if the source cluster names another.
        /// </summary>
        internal static void AssignFromCoreToDb(this Cluster dbCluster, Cluster cluster, int networkServerId)
        {
            dbCluster.ClusterId = cluster.ClusterId;
            dbCluster.ClusterName = cluster.ClusterName;
            dbCluster.ClusterServerHostname = cluster.ClusterServerHostname;
            dbCluster.ClusterServerPort = cluster.ClusterServerPort;
            dbCluster.SatelliteSystems = cluster.SatelliteSystems;
            dbCluster.IsStarted = cluster.IsStarted;
            dbCluster.NetworkServerHostname = cluster.NetworkServerHostname;
            dbCluster.NetworkServerId = networkServerId;
        }

        internal static void AssignFromCoreToDb(this Cell dbCell, Cell cell)
        {
            dbCell.CellId = cell.CellId;
            dbCell.CellName = cell.CellName;
        }
    }
}
