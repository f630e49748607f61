/*
 * Declares service package storage. It covers paged listing with credentials, lookup by id,
 * article number, name, product or id list, add, modify and delete with the acting user id, and
 * shop-related queries filtered by a nullable distribution channel. It also includes checks for
 * existing subscriptions or a specific product, and fetching an article picture as bytes.
 */
using System;
using System.Collections.Generic;

using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Alrinor.Spider.BusinessCenter.Core.Services;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface IServicePackagesRepository
    {
        MultipleResult<ServicePackageIndexDto> GetServicePackages(string language, QueryDetails queryDetails, UserCredentials userCredentials);

        ServicePackageIndexDto GetServicePackage(int servicePackageId, string language);

        int AddServicePackage(ServicePackageCreateDto servicePackage, int createdByUserId);

        void ModifyServicePackage(ServicePackageEditDto servicePackage, int modifiedByUserId);

        void DeleteServicePackage(int servicePackageId, int deletedByUserId, string language);

        ServicePackageIndexDto GetServicePackageByArticleNumber(string articleNumber, UserCredentials userCredentials);

        /// <summary>
        /// userId and distributionChannelId are both int?, so either may be passed as null.
        /// </summary>
        IList<PublishedServicePackageDto> GetPublishedServicePackagesToShop(int? userId, int? distributionChannelId, string language);

        /// <summary>
        /// Takes the same nullable channel id as GetPublishedServicePackagesToShop but returns only
        /// a bool.
        /// </summary>
        bool HasPublishedServicePackagesToShop(int? distributionChannelId);

        bool HasAutoSubscriptionPackages(int? distributionChannelId);

        /// <summary>
        /// Returns a single string for a list of package ids in the given language.
        /// </summary>
        string GetJoinedArticleNames(IList<int> servicePackagesIds, string language);

        bool HasAnySubscription(int servicePackageId);

        bool HasSpecificProduct(int articleId, Guid productUniqueId);

        /// <summary>
        /// Returns a string, not a bool, for an array of package ids checked against one
        /// distribution channel.
        /// </summary>
        string CheckPackagesInDc(int[] packages, int distributionChannelId);

        IList<ServicePackageIndexDto> GetServicePackagesByProductId(int productId, QueryDetails queryDetails, string language);

        IList<ServicePackageIndexDto> GetOnlyServicePackagesByProductId(int productId, string language);

        IList<ServicePackageIndexDto> GetServicePackagesByIds(IList<int> packageIds, string language);

        /// <summary>
        /// Count counterpart of GetServicePackagesByProductId, which additionally takes
        /// QueryDetails and a language.
        /// </summary>
        int GetServicePackagesByProductIdCount(int productId);

        ServicePackageIndexDto GetServicePackageByName(string name, UserCredentials userCredentials);

        /// <summary>
        /// ifModifiedSince is passed alongside the article id and credentials, and the picture is
        /// returned as raw bytes.
        /// </summary>
        byte[] GetPictureByArticleId(int articleId, DateTime ifModifiedSince, UserCredentials userCredentials);
    }
}
