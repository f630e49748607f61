/*
 * Gives a consumer a read-only view of this system: the current language, id-to-name dictionaries
 * of distribution channels and dealers, a user's name, and yes/no checks on whether users,
 * dealers, articles, products and subscription ids exist or can be accessed.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface ISBCToAuditFacade
    {
        string Language { get; }

        IDictionary<int, string> AllDistributionChannels { get; }

        IDictionary<int, string> AllDealers { get; }

        string GetIndividualSubscriptionId(int userId, int servicePackageId);

        string GetUserName(int userId);

        bool DoesUserExist(int userId);

        bool CanAccessUser(int userId);

        bool CanAccessDealer(int dealerId);

        bool DoesESExists(string subscriptionId);

        bool CanAccessArticle(int articleId);

        bool DoesArticleExists(int articleId);

        bool DoesProductExists(int productId);
    }
}
