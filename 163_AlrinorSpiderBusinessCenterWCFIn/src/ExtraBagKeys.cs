/*
 * Holds string constants used as keys. The class is abstract and has no data members, so it is
 * never instantiated or serialized with content and serves only to group these names.
 */
using System.Runtime.Serialization;


namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public abstract class ExtraBagKeys
    {
        /// <summary>
        /// Some values use camelCase (this one and userId) and most use PascalCase, so callers
        /// should use these constants rather than retype the text.
        /// </summary>
        public const string DistributionChannelId = "distributionChannelId";
        /// <summary>
        /// The field name differs from its value: QuotaOnlyArticles holds the text
        /// withQuotaOnlyArticles.
        /// </summary>
        public const string QuotaOnlyArticles = "withQuotaOnlyArticles";
        public const string IncludeDealerLevelForSO = "includeDealerLevelForSO";
        public const string UserId = "userId";
        public const string IsGroupSubscription = "isGroupSubscription";
        /// <summary>
        /// From this key on, each value equals its field name exactly; the five keys above differ
        /// in case or wording.
        /// </summary>
        public const string IncompleteRegionalRestrictionOnly = "IncompleteRegionalRestrictionOnly";
        public const string IncludeEnterpriseSubscriptions = "IncludeEnterpriseSubscriptions";
        public const string ObjectIds = "ObjectIds";
        public const string FilterAuthNtrip = "FilterAuthNtrip";
        public const string FilterAuthGpuid = "FilterAuthGpuid";
        public const string FilterAuthDialIn = "FilterAuthDialIn";
        public const string FilterAuthIpAddress = "FilterAuthIpAddress";
        public const string SAPInconsistentDataOnly = "SAPInconsistentDataOnly";
        public const string IncludeSAPExpected = "IncludeSAPExpected";
        public const string IncludeAllPrivilegesOrOnlyUsersPrivilege = "IncludeAllPrivilegesOrOnlyUsersPrivilege";
        public const string IncludeServicePackageEnterprise = "IncludeServicePackageEnterprise";
        public const string Statuses = "Statuses";
        public const string StatusId = "StatusId";
        public const string SsoStatusId = "SsoStatusId";
        public const string ProductSearchMode = "ProductSearchMode";
        public const string Privileges = "Privileges";
        public const string MobileOnly = "MobileOnly";
        public const string IncludeUserPreferences = "IncludeUserPreferences";
        public const string OnlyActiveUsers = "OnlyActiveUsers";
        public const string DealerId = "DealerId";
        public const string IsDirectDCFilter = "IsDirectDCFilter";
        public const string NameFilter = "NameFilter";
        public const string ServicePackageId = "ServicePackageId";
        public const string RegionId = "RegionId";
        public const string IncludeDefaultServicePackageAll = "IncludeDefaultServicePackageAll";
        public const string IsDueForRenewal = "IsDueForRenewal";
        public const string RegionType = "RegionType";
    }
}
