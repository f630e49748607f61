/*
 * Reads and writes site records through an Entity Framework context that each method opens and
 * disposes itself, so calls share only the injected context provider and date provider. Read
 * methods leave out sites flagged HideFromUserInterface unless the caller allows hidden sites,
 * then map rows to core models. SetSpiderSites reconciles the stored sites of one network server
 * with a reported list by unique id. SetSiteState patches two status columns with a direct SQL
 * update, and UpdateSiteHideFromUserInterface sets the hidden flag for the given ids.
 */
namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Core.Services;
using Alrinor.Spider.BusinessCenter.Infrastructure.Database;
using Microsoft.EntityFrameworkCore;

internal sealed class EFSiteRepository : EFBaseRepository, ISiteRepository
{
    public EFSiteRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider) : base(sbcContextProvider, dateProvider)
    {
    }

    IList<Core.Model.Site> ISiteRepository.GetAllSitesForLoginPage()
    {
        using var context = OpenContext();
        // The projection runs inside the query, so only these five columns are read and every
        // other property of each Site keeps its default.
        return context.Sites
            .Where(s => !s.HideFromUserInterface)
            .Select(x => new Core.Model.Site
            {
                LastUpdate = x.LastUpdate,
                SiteLatitude = x.SiteLatitude,
                SiteLongitude = x.SiteLongitude,
                SiteHeight = x.SiteHeight,
                SiteCode = x.SiteCode,
            })
            .ToArray();
    }

    IList<Core.Model.Site> ISiteRepository.GetAllSites(bool allowStatusAccess, bool allowHiddenSites)
    {
        using var siteDbContext = OpenContext();
        // AsNoTracking is enough because the rows are only read and mapped, and nothing is saved.
        var sites = siteDbContext.Sites.AsNoTracking();
        if (!allowHiddenSites)
        {
            sites = sites.Where(s => !s.HideFromUserInterface);
        }

        // AsParallel runs the database query once and then maps the rows on several threads;
        // without AsOrdered, the list order need not follow the query order.
        return sites.AsParallel().Select(s => s.ToCoreModel(allowStatusAccess)).ToList();
    }

    IList<ModifiedSite> ISiteRepository.GetModifiedSites(DateTime ifModifiedSince, int[] existingSites, bool allowStatusAccess, bool allowHiddenSites)
    {
        // A null list is treated as empty, so no deletions are reported.
        if (existingSites == null)
        {
            existingSites = [];
        }

        using var context = OpenContext();
        var sites = context.Sites.AsQueryable();
        if (!allowHiddenSites)
        {
            sites = sites.Where(s => !s.HideFromUserInterface);
        }

        // The caller's timestamp is converted to local time before it is compared with LastUpdate;
        // a Local value stays unchanged, and an Unspecified value is treated as UTC.
        ifModifiedSince = ifModifiedSince.ToLocalTime();
        // ToList loads the matching rows before ToCoreModelChanged runs, so the mapping happens in
        // memory; the >= test includes a site updated exactly at the given time.
        var modifiedSites = sites
            .Where(s => s.LastUpdate >= ifModifiedSince)
            .ToList()
            .Select(s => s.ToCoreModelChanged(allowStatusAccess))
            .ToList();
        // A second query reads the ids of all sites visible under the same hidden filter, and any
        // id the client holds that is missing here is reported as Deleted. This includes sites
        // that became hidden when hidden sites are not allowed. Example: the client holds 3, 7 and
        // 9 and the table has 3 and 9, so one Deleted entry for 7 is appended.
        var allSiteIdsLookup = new HashSet<int>(sites.Select(s => s.Id));
        var removedSites = existingSites.Where(e => !allSiteIdsLookup.Contains(e))
            .Select(e => new ModifiedSite
            {
                Id = e,
                ModifyType = SiteModifyType.Deleted,
                LastUpdate = this.DateProvider.Now
            });

        // removedSites is lazy; AddRange enumerates it here and stamps each entry with the current
        // time.
        modifiedSites.AddRange(removedSites);
        return modifiedSites;
    }

    IList<Core.Model.Site> ISiteRepository.SetSpiderSites(string networkServerName, IList<Core.Model.Site> sites, bool deleteExistingSites)
    {
        // Input sites without a SiteUniqueId are skipped. Each remaining site gets the network
        // server name written onto the caller's own object and is keyed by GetUniqueId, so a later
        // duplicate replaces an earlier one.
        var siteUniqueIdLookup = new Dictionary<string, Core.Model.Site>();
        foreach (var coreSite in sites)
        {
            if (coreSite.SiteUniqueId != null)
            {
                coreSite.NetworkServerHostName = networkServerName;
                siteUniqueIdLookup[coreSite.GetUniqueId()] = coreSite;
            }
        }

        var updatedCoreSitesUniqueIdLookup = new List<Core.Model.Site>();
        using (var context = OpenContext())
        {
            // Only sites already stored for this network server take part; networkServerModel is
            // null if no server row has that unique id.
            var existingSites = context.Sites.Where(s => s.NetworkServerHostName == networkServerName).ToArray();
            var networkServerModel = context.NetworkServers.FirstOrDefault(x => x.UniqueId == networkServerName);
            foreach (var site in existingSites)
            {
                var dbSiteUniqueId = site.GetUniqueId();
                if (siteUniqueIdLookup.ContainsKey(dbSiteUniqueId))
                {
                    site.AssignFromCoreToDb(siteUniqueIdLookup[dbSiteUniqueId], networkServerName, networkServerModel);
                    site.LastUpdate = this.DateProvider.Now;
                    updatedCoreSitesUniqueIdLookup.Add(site.ToCoreModel(true));
                    // Removing the matched entry leaves only unmatched input sites in the lookup,
                    // and the next loop inserts those as new rows.
                    siteUniqueIdLookup.Remove(dbSiteUniqueId);
                }
                else
                {
                    // A stored site missing from the report is deleted only when the caller asks
                    // for it, and it does not appear in the returned list.
                    if (deleteExistingSites)
                    {
                        context.Sites.Remove(site);
                    }
                }
            }

            foreach (var newSite in siteUniqueIdLookup.Values)
            {
                var dbSite = new Alrinor.Spider.BusinessCenter.Core.Model.Site();
                dbSite.AssignFromCoreToDb(newSite, networkServerName, networkServerModel);
                dbSite.LastUpdate = this.DateProvider.Now;
                context.Sites.Add(dbSite);
                updatedCoreSitesUniqueIdLookup.Add(dbSite.ToCoreModel(true));
            }

            // All updates, inserts and deletes are saved by this single SaveChanges call.
            context.SaveChanges();
        }

        return updatedCoreSitesUniqueIdLookup;
    }

    SiteStatusUpdateResult ISiteRepository.SetSiteState(string networkServerName, SiteState siteState)
    {
        if (siteState.SiteUniqueId == null)
        {
            return SiteStatusUpdateResult.InvalidRequest;
        }

        using (var connection = this.ContextProvider.OpenSqlConnection())
        using (var command = new SqlCommand(
            @"
                    UPDATE dbo.Sites SET
                        RawDataStatusComActivity = ISNULL(@rawDataStatusComActivity, RawDataStatusComActivity),
                        SiteSensorState = ISNULL(@siteSensorState, SiteSensorState)
                    WHERE SiteId = @siteId and SiteServerHostName = @siteServerHostName AND NetworkServerHostName = @networkServerHostName
                ",
            (SqlConnection)connection))
        {
            // A sensor state of None is sent as NULL, and ISNULL then keeps the stored column value;
            // the activity has no None value, so it is always written.
            command.Parameters.AddWithValue("@rawDataStatusComActivity", siteState.RawDataStatusComActivity != (RawDataStatusComActivity)(-1) ? siteState.RawDataStatusComActivity : DBNull.Value);
            command.Parameters.AddWithValue("@siteSensorState", siteState.SiteSensorState != SiteSensorStateFlags.None ? siteState.SiteSensorState : DBNull.Value);
            command.Parameters.AddWithValue("@siteId", siteState.SiteUniqueId.SiteId);
            command.Parameters.AddWithValue("@siteServerHostName", siteState.SiteUniqueId.SiteServerHostName);
            command.Parameters.AddWithValue("@networkServerHostName", networkServerName);
            // ExecuteNonQuery returns the affected row count; zero means no row matched the site
            // id, site server and network server together.
            if (command.ExecuteNonQuery() == 0)
            {
                return SiteStatusUpdateResult.SiteNotFound;
            }

            return SiteStatusUpdateResult.Success;
        }
    }

    bool ISiteRepository.UpdateSiteHideFromUserInterface(IList<SiteEditUIDto> sites)
    {
        using var context = OpenContext();
        // ToDictionary throws if the same Id appears twice in the input.
        var hiddenFlags = sites.ToDictionary(s => s.Id, s => s.HideFromUserInterface);
        var ids = hiddenFlags.Keys.ToArray();
        // Ids not present in the table are ignored, and the method returns true however many rows
        // changed.
        var siteEntities = context.Sites.Where(s => ids.Contains(s.Id)).ToArray();
        foreach (var siteEntity in siteEntities)
        {
            if (hiddenFlags.ContainsKey(siteEntity.Id))
            {
                siteEntity.HideFromUserInterface = hiddenFlags[siteEntity.Id];
            }
        }

        context.SaveChanges();
        return true;
    }
}
