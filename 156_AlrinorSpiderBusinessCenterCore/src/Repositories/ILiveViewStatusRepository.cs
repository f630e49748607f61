using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Interface to manipulate LiveView site status on SBC db.
    /// </summary>
    public interface ILiveViewStatusRepository
    {
        /// <summary>
        /// Get LiveView site status from SBC db.
        /// </summary>
        LiveViewSiteStatusInfo GetSystemPanelLiveViewDetails();

        /// <summary>
        /// Update site in SBC db.
        /// </summary>
        /// <param name="updateInfo">Site update info.</param>
        void UpdateSystemPanelLiveViewDetailsForSite(LiveViewSiteStatusUpdateInfo updateInfo);

        /// <summary>
        /// Update multiple LiveView sites in the SBC database
        /// </summary>
        /// <param name="updateInfo">Site update infos</param>
        void UpdateSystemPanelLiveViewDetailsForSites(IList<LiveViewSiteStatusUpdateInfo> updateInfo);

        /// <summary>
        /// Removes one site's LiveView details. It takes the same update info type as the update
        /// methods, so the site is identified the same way.
        /// </summary>
        void RemoveSystemPanelLiveViewDetailsForSite(LiveViewSiteStatusUpdateInfo updateInfo);

        /// <summary>
        /// Update site informations on backend
        /// </summary>
        /// <param name="sites">sites</param>
        void UpdateSites(IList<Site> sites);

        /// <summary>
        /// Set lower and upper threshold for fixed sites if site is fixed (i.e. site generates RTK messages only)
        /// </summary>
        /// <param name="lowerbound">lower bound in seconds</param>
        /// <param name="upperbound">upper bound in seconds</param>
        void SetThresholdForFixedSites(double lowerbound, double upperbound);
    }
}
