/*
 * Helpers that add named filter flags to a WcfQueryDetails ExtraBag before a service-package query
 * is sent, and a mapper from published package DTOs to view models. Each Add method writes one
 * fixed key, so the service reads filters by these exact key names.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using PublishedServicePackageDto = Alrinor.Spider.BusinessCenter.WCFInterfaces.PublishedServicePackageDto;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    public static class ServicePackageFilterHelper
    {
        /// <summary>
        /// Creates the bag lazily. Dictionary.Add throws on a duplicate key, so each filter can be
        /// added only once per query details object.
        /// </summary>
        private static void AddFilterToExtraBag(string key, object value, WcfQueryDetails wcfQueryDetails)
        {
            if (wcfQueryDetails.ExtraBag == null)
            {
                wcfQueryDetails.ExtraBag = new Dictionary<string, object>();
            }
            wcfQueryDetails.ExtraBag.Add(key, value);
        }
        public static void AddQuotaOnlyArticlesToQueryDetails(bool value, WcfQueryDetails wcfQueryDetails)
        {
            AddFilterToExtraBag("withQuotaOnlyArticles", value, wcfQueryDetails);
        }
        
        public static void AddIsGroupSubscriptionToQueryDetails(bool value, WcfQueryDetails wcfQueryDetails)
        {
            AddFilterToExtraBag("isGroupSubscription", value, wcfQueryDetails);
        }
        public static void AddSelectedUserPrivilegeToQueryDetails(string value, WcfQueryDetails wcfQueryDetails)
        {
            // The string value is stored unchanged; its allowed values are decided by the
            // receiving service.
            AddFilterToExtraBag("IncludeAllPrivilegesOrOnlyUsersPrivilege", value, wcfQueryDetails);
        }
        
        public static void AddServicePackageEnterpriseToQueryDetails(string value, WcfQueryDetails wcfQueryDetails)
        {
            AddFilterToExtraBag("IncludeServicePackageEnterprise", value, wcfQueryDetails);
        }

        public static void AddDistributionChannelIdToQueryDetails(int value, WcfQueryDetails wcfQueryDetails)
        {
            AddFilterToExtraBag("distributionChannelId", value, wcfQueryDetails);
        }
        public static void AddRegionIdToQueryDetails(int? value, WcfQueryDetails wcfQueryDetails)
        {
            // A null region id is stored as a null entry, not omitted.
            AddFilterToExtraBag("RegionId", value, wcfQueryDetails);
        }
        public static void AddDefaultServicePackageAll(bool value, WcfQueryDetails wcfQueryDetails)
        {
            AddFilterToExtraBag("IncludeDefaultServicePackageAll", value, wcfQueryDetails);
        }

        /// <summary>
        /// Returns null for null input; otherwise the mapping is made concrete with ToList so
        /// callers get a fixed list.
        /// </summary>
        public static IEnumerable<PackageViewModel> ToPackageViewModel(this IEnumerable<PublishedServicePackageDto>? packages)
        {
            // Fields are copied one to one; QuotaCode is taken from the package's Quota and falls
            // back to QuotaCode.Invalid when Quota is null.
            var packagesViewModel = packages?.Select(x => new PackageViewModel
            {
                Id = x.Id,
                Name = x.Name,
                Lifetime = x.Lifetime,
                ArticleNumber = x.ArticleNumber,
                Description = x.Description,
                Picture = x.Picture,
                Pricing = x.Pricing,
                Quota = x.Quota,
                QuotaLimit = x.QuotaLimit,
                RegionsPerSubscription = x.RegionsPerSubscription,
                RestrictionType = x.RestrictionType,
                Subscribed = x.Subscribed,
                QuotaCode = x.Quota?.Code ?? QuotaCode.Invalid
            });
            return packagesViewModel?.ToList();
        }
    }
}
