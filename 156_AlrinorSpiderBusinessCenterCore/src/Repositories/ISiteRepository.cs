/*
 * Declares site storage: reading sites with flags for status access and hidden sites, fetching
 * modified sites since a timestamp given the ids the caller already holds, setting a network
 * server's sites with an option to delete existing ones, and updating a site's hide flag and
 * state.
 */
using System;
using System.Collections.Generic;

using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface ISiteRepository
    {
        IList<Site> GetAllSites(bool allowStatusAccess, bool allowHiddenSites);

        IList<ModifiedSite> GetModifiedSites(DateTime ifModifiedSince,
                                             int[] existingSites,
                                             bool allowStatusAccess,
                                             bool allowHiddenSites);

        IList<Site> GetAllSitesForLoginPage();

        IList<Site> SetSpiderSites(string networkServerName, IList<Site> sites, bool deleteExistingSites);

        bool UpdateSiteHideFromUserInterface(IList<SiteEditUIDto> sites);

        SiteStatusUpdateResult SetSiteState(string serverCode, SiteState siteState);
    }
}
