/*
 * Reads and synchronizes the clusters, cells and site links stored for a network server through
 * Entity Framework. GetAllClusters loads every cluster with its sites, network server, cells and
 * their sites in one untracked query and maps each to a core model. SetSpiderClusters matches
 * incoming clusters and cells to stored rows by string keys from the GetUniqueId overloads,
 * updates or adds them, and rebuilds their site link rows from sites already stored for that
 * server. It then deletes whatever the request no longer contains and commits everything with a
 * single SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Core.Services;
using Alrinor.Spider.BusinessCenter.Infrastructure.Mappings;
using Microsoft.EntityFrameworkCore;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    /// <summary>
    /// Entity Framework based implementation of the cluster repository.
    /// </summary>
    internal sealed class EFClusterRepository : EFBaseRepository, IClusterRepository
    {
        /// <summary>
        /// Constructs the object
        /// </summary>
        /// <param name="sbcContextProvider">Sbc Db context provider.</param>
        /// <param name="dateProvider">The date provider</param>
        public EFClusterRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider) : base(sbcContextProvider, dateProvider)
        {
        }

        IList<Cluster> IClusterRepository.GetAllClusters()
        {
            using SbcDbContext context = OpenContext(readOnly: false);
            // Cells are included twice so that both their auxiliary site links and their master
            // site are loaded; the result is detached from the context, so changes to it are never
            // saved.
            var clusters = context.Clusters
                .Include(s => s.ClusterSitesBacking)
                .ThenInclude(x => x.Site)
                .Include(c => c.NetworkServer)
                .Include(c => c.Cells)
                    .ThenInclude(x => x.SiteCells)
                    .ThenInclude(x => x.Site)
                .Include(c => c.Cells)
                    .ThenInclude(x => x.MasterSiteBacking)
                .AsNoTracking()
                .Select(x => x.ToCoreModel())
                .AsParallel()
                .ToList();
            return clusters;
        }

        bool IClusterRepository.SetSpiderClusters(string networkServerName, ClusterSynchronizationRequest clusterSynchronizationRequestRequest)
        {
            using SbcDbContext context = this.OpenContext(readOnly: false);
            // The incoming name is compared with UniqueId, and the entity found here scopes every
            // later query to this server.
            var networkServer = context.NetworkServers.FirstOrDefault(x => x.UniqueId == networkServerName);
            if (networkServer == null)
            {
                // An unknown server name stops the synchronization before anything is read or
                // changed.
                throw new ArgumentNullException();
            }
            // These queries are tracked (no AsNoTracking), so edits to the returned entities are
            // written by the SaveChanges at the end.
            var storedClusters = context.Clusters
                 .Include(s => s.ClusterSitesBacking).ThenInclude(x => x.Site)
                 .Include(c => c.NetworkServer)
                 .Include(c => c.Cells).ThenInclude(x => x.SiteCells)
                .Where(x => x.NetworkServer.UniqueId == networkServer.UniqueId);
            var storedSites = context.Sites
                 .Where(x => x.NetworkServer.UniqueId == networkServer.UniqueId);
            var storedCells = context.Cells
                 .Include(s => s.SiteCells).ThenInclude(x => x.Site)
                .Where(x => x.Cluster.NetworkServer.UniqueId == networkServer.UniqueId);
            // ToDictionary runs the queries; a duplicate key in the stored rows throws an
            // ArgumentException.
            var storedClustersDictionary = storedClusters.ToDictionary(GetUniqueId);
            var storedCellsDictionary = storedCells.ToDictionary(GetUniqueId);
            var storedSitesDictionary = storedSites.ToDictionary(GetUniqueId);

            foreach (var spiderCluster in clusterSynchronizationRequestRequest.Clusters)
            {
                Cluster existingCluster;
                // A cluster not found by its ClusterId key becomes a new entity, which is detected
                // later by its Id still being 0.
                if (!storedClustersDictionary.TryGetValue(GetUniqueId(spiderCluster), out existingCluster))
                {
                    existingCluster = new Cluster();
                }
                existingCluster.AssignFromCoreToDb(spiderCluster, networkServer.Id);
                existingCluster.NetworkServer = networkServer;
                // Create ClusterSites and add it to the cluster
                var clusterSites = spiderCluster.ClusterSites.Select(site =>
                    {
                        Site result;
                        // Incoming sites are resolved only against sites already stored for this
                        // server; unknown sites are dropped rather than created.
                        return storedSitesDictionary.TryGetValue(GetUniqueId(site), out result) ? result : null;
                    }).Where(site => site != null).Select(x => new ClustersXSites { Site = x, Cluster = existingCluster }).ToList();
                // The link collection is replaced as a whole, so links missing from the request
                // disappear from this cluster.
                existingCluster.ClusterSitesBacking = clusterSites;
                // An Id of 0 means the entity has never been saved, so only new clusters are
                // added; stored ones are already tracked.
                if (existingCluster.Id == 0)
                {
                    context.Clusters.Add(existingCluster);
                }

                foreach (var spiderCell in spiderCluster.Cells)
                {
                    Cell existingCell;
                    if (!storedCellsDictionary.TryGetValue(GetUniqueId(spiderCell), out existingCell))
                    {
                        existingCell = new Cell();
                    }
                    existingCell.AssignFromCoreToDb(spiderCell);
                    existingCell.Cluster = existingCluster;
                    // The master site is assigned only when the incoming cell names one that is
                    // stored; otherwise the cell keeps whatever AssignFromCoreToDb set.
                    if (spiderCell.MasterSiteBacking != null && storedSitesDictionary.TryGetValue(GetUniqueId(spiderCell.MasterSiteBacking), out var masterSiteRef))
                    {
                        existingCell.MasterSiteBacking = masterSiteRef;
                        existingCell.MasterSiteId = masterSiteRef.Id;
                    }
                    // Create AuxiliarySites and add it to the cell
                    var auxiliarySites = spiderCell.AuxiliarySites.Select(site =>
                        {
                            Site result;
                            return storedSitesDictionary.TryGetValue(GetUniqueId(site), out result) ? result : null;
                        }).Where(site => site != null).Select(x => new CellsXSites { Site = storedSitesDictionary[x.SiteUniqueId.SiteId + "_" + x.SiteUniqueId.SiteServerHostName], Cell = existingCell }).ToList();
                    existingCell.SiteCells = auxiliarySites;
                    if (existingCell.Id == 0)
                    {
                        context.Cells.Add(existingCell);
                    }
                }
                // Remove the cells that are not part of the incoming cluster or have no master site.
                var spiderCellsDict = spiderCluster.Cells.ToDictionary(GetUniqueId);
                var existingClusterDict = existingCluster.Cells.ToDictionary(GetUniqueId);
                foreach (var cellKeyPair in existingClusterDict.Keys)
                {
                    var existingCell = existingClusterDict[cellKeyPair];
                    // A cell is kept only if the request still lists it and it has a master site
                    // id; for example, a stored cell whose master site was never resolved is
                    // deleted.
                    var cellStillAssociated = spiderCellsDict.ContainsKey(cellKeyPair) && existingCell.MasterSiteId.HasValue;
                    if (!cellStillAssociated)
                    {
                        context.Cells.Remove(existingCell);
                    }
                }
            }
            var clusterIdsDictionary = clusterSynchronizationRequestRequest.Clusters.ToDictionary(GetUniqueId);
            // Stored clusters whose ClusterId key is absent from the request are deleted; a
            // duplicate ClusterId in the request throws here.
            var clustersToRemove = storedClustersDictionary.Keys.Where(key => !clusterIdsDictionary.ContainsKey(key));
            foreach (var clusterId in clustersToRemove)
            {
                var cluster = storedClustersDictionary[clusterId];
                context.Clusters.Remove(cluster);
            }
            // All adds, updates and removals are committed together; the method returns true
            // whenever no exception was thrown.
            context.SaveChanges();
            return true;
        }

        private static string GetUniqueId(Cluster cluster)
        {
            return cluster.ClusterId.ToString();
        }
        private static string GetUniqueId(Cell cell)
        {
            return cell.CellId.ToString();
        }
        /// <summary>
        /// The key joins the two parts with an underscore, so SiteId 7 on host "srv1" gives
        /// "7_srv1".
        /// </summary>
        private static string GetUniqueId(SiteUniqueId site)
        {
            return site.SiteId + "_" + site.SiteServerHostName;
        }
        private static string GetUniqueId(Site site)
        {
            return GetUniqueId(site.SiteUniqueId);
        }
    }
}
