using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Alrinor.Spider.BusinessCenter.Core.Services;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with dealers.
    /// </summary>
    public interface IDealersRepository
    {
        /// <summary>
        /// Gets list of dealers based on specified query details.
        /// </summary>
        /// <param name="queryDetails">Query details <see cref="QueryDetails" /></param>
        /// <param name="userCredentials"></param>
        /// <param name="language">Language</param>
        /// <returns>Dealers <see cref="MultipleResult{T}" /></returns>
        MultipleResult<Dealer> GetDealers(QueryDetails queryDetails, UserCredentials userCredentials, string language);

        /// <summary>
        ///     Gets Dictionary where key is Dealer.Id and values is Dealers.currentLanguageName
        /// </summary>
        /// <param name="distributionChannelId">DC id to filter by</param>
        /// <param name="userCredentials">User credentials</param>
        /// <returns>Dealer dictionary</returns>
        IDictionary<int, string> GetDealersDictionary(int? distributionChannelId, UserCredentials userCredentials);

        /// <summary>
        /// Gets the dealer by its id
        /// </summary>
        /// <param name="dealerId">The Id of the dealer</param>
        /// <param name="userCredentials">User credentials</param>
        /// <returns>Dealer or null if the dealer doesn't exist</returns>
        Dealer GetDealerById(int dealerId, UserCredentials userCredentials);

        /// <summary>
        /// Gets the dealer by its name
        /// </summary>
        /// <param name="name">Name of dealer</param>
        /// <param name="userCredentials">User credentials</param>
        /// <returns>Dealer</returns>
        Dealer GetDealerByName(string name, UserCredentials userCredentials);

        /// <summary>
        /// Gets the dealer by its SoldTo company number
        /// </summary>
        /// <param name="companyNumber">Company number of dealer</param>
        /// <param name="userCredentials">User credentials</param>
        /// <returns>Dealer</returns>
        Dealer GetDealerBySoldToCompanyNumber(
            string companyNumber,
            UserCredentials userCredentials);

        /// <summary>
        /// Gets Dictionnary of all dealer names
        /// </summary>
        /// <returns>Dealer dictionary</returns>
        IDictionary<int, string> GetAllDealerNames();

        /// <summary>
        /// Checks whether the SoldTo company number is already assigned. The current distribution
        /// channel id is passed so that the check can take that channel into account.
        /// </summary>
        bool IsSoldToCompanyAlreadyAssigned(string companyNumber, int currentDcId);

        /// <summary>
        /// Adds the dealer to database and also the company (if SoldTo company numer not already in db) and creates group for user
        /// </summary>
        /// <param name="dealer">dealer dto</param>
        /// <param name="createdByUserId">ID of the user</param>
        /// <param name="now">current time</param>
        /// <returns>dealer id</returns>
        int AddDealer(DealerAddDto dealer, int createdByUserId, System.DateTime now);

        /// <summary>
        /// Applies the edit, stamped with the modifying user and the given time, and returns an
        /// update result object.
        /// </summary>
        DealerUpdateDto ModifyDealer(DealerEditDto dealer, int modifiedByUserId, System.DateTime now);
        /// <summary>
        /// Deletes the dealer, stamped with the deleting user and the given time. Returns a bool
        /// that the caller should check for success.
        /// </summary>
        bool DeleteDealer(int dealerId, int deletedByUserId, System.DateTime now);
    }
}
