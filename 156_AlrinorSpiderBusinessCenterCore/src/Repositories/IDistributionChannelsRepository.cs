using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Alrinor.Spider.BusinessCenter.Core.Services;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with distribution channels.
    /// </summary>
    public interface IDistributionChannelsRepository
    {
        /// <summary>
        /// Gets list of distribution channels based on specified query details.
        /// </summary>
        /// <param name="queryDetails">Query details <see cref="QueryDetails"/>.</param>
        /// <param name="userCredentials">User credentials.</param>
        /// <param name="language">Language of query.</param>
        /// <returns>Distribution channels.</returns>
        IList<DistributionChannel> GetDistributionChannels(QueryDetails queryDetails, UserCredentials userCredentials, string language);

        /// <summary>
        /// Gets distribution channels count based on specified query details.
        /// </summary>
        /// <param name="queryDetails">Query details <see cref="QueryDetails"/>.</param>
        /// <param name="userCredentials">User credentials.</param>
        /// <returns>Distribution channels count.</returns>
        int GetDistributionChannelsCount(QueryDetails queryDetails, UserCredentials userCredentials);

        /// <summary>
        /// Gets distribution channel for specific id
        /// </summary>
        /// <param name="distributionChannelId">DC id</param>
        /// <param name="language">language</param>
        /// <returns>dc or null if not found</returns>
        DistributionChannel GetDistributionChannelById(int distributionChannelId, string language);

        /// <summary>
        /// Gets name - id dit with all distribution channel defined
        /// </summary>
        /// <param name="language">language</param>
        /// <returns>dictionary</returns>
        IDictionary<int, string> GetAllDistributionChannelNames(string language);

        /// <summary>
        /// Adds new distribution channel
        /// </summary>
        /// <param name="distributionChannel">distribution channel</param>
        /// <param name="addedByUserId">ID of the user</param>
        /// <returns>dc id</returns>
        int AddDistributionChannel(DistributionChannel distributionChannel, int addedByUserId);

        /// <summary>
        /// Modifies specified distribution channel
        /// </summary>
        /// <param name="distributionChannel">distribution channel</param>
        /// <returns>updated dc</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="distributionChannel"/> is <c>null</c>.</exception>
        DistributionChannelUpdateDto ModifyDistributionChannel(DistributionChannel distributionChannel);

        /// <summary>
        /// Delete specified distribution channel
        /// </summary>
        /// <param name="distributionChannelId">distribution channel Id</param>
        /// <param name="deletedByUserId">ID of the user</param>
        bool DeleteDistributionChannel(int distributionChannelId, int deletedByUserId);
    }
}
