using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with mobile sites.
    /// </summary>
    public interface IMobileSitesRepository
    {
        /// <summary>
        /// Gets the array of mobile sites
        /// </summary>
        /// <returns>Array of mobile sites</returns>
        IList<MobileSiteInfo> GetSites();

        /// <summary>
        /// Gets the list of predefined mobile sites
        /// </summary>
        /// <returns>List of predefined mobile sites</returns>
        IList<MobileSiteModel> GetPredefinedSites();

        /// <summary>
        /// Gets the image by specified identifier
        /// </summary>
        /// <param name="imageId">Image identifier.</param>
        /// <returns>Image</returns>
        MobileSiteImage GetImage(int imageId);

        /// <summary>
        /// Gets site for backend
        /// </summary>
        /// <param name="queryDetails">Query details <see cref="QueryLimitations"/>.</param>
        /// <returns>Mobile websites</returns>
        MobileSites GetSitesForBackend(QueryDetails queryDetails);

        /// <summary>
        /// Deletes the web mobile site
        /// </summary>
        /// <param name="siteId">site id</param>
        void DeleteMobileWebSite(int siteId);

        /// <summary>
        /// Adds/updates the web mobile site
        /// </summary>
        /// <param name="model">model with specific fields required</param>
        /// <returns>Mobile web site id</returns>
        int SaveMobileWebSite(MobileSiteModel model);

        /// <summary>
        /// Check if mobile web site with specified label exists
        /// </summary>
        /// <param name="siteId">Id of site.</param>
        /// <param name="label">Label of site.</param>
        /// <returns>Whether exists or not</returns>
        bool DoesMobileWebSiteExists(int? siteId, string label);

        /// <summary>
        /// Moves the web mobile site to new location
        /// </summary>
        /// <param name="siteId">Site id</param>
        /// <param name="targetId">Target id</param>
        /// <param name="isBelowTarget">if set to <c>true</c> [is below target].</param>
        /// <returns>Whether successful or not</returns>
        bool MoveMobileWebSite(int siteId, int targetId, bool isBelowTarget);
    }
}
