/*
 * String key constants for the extra bag, kept in one static class so filters and options are
 * named the same way wherever they are set or read. Being const, the values are copied into
 * calling assemblies at compile time, so changing one requires rebuilding its users.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public static class ExtraBagKeys
    {
        //Codes
        public const string DistributionChannelId = "distributionChannelId";

        // RTK Quota
        public const string QuotaOnlyArticles = "withQuotaOnlyArticles";

        /// <summary>
        /// Like the two keys above, this value is camelCase, whereas most keys below use their
        /// constant name verbatim; lookups must use the exact string.
        /// </summary>
        public const string IncludeDealerLevelForSO = "includeDealerLevelForSO";

        public const string UserId = "userId";

        public const string IsGroupSubscription = "isGroupSubscription";

        /// <summary>
        /// From here on each value equals its constant name, e.g. Statuses maps to the string
        /// Statuses.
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

        /// <summary>
        /// Filters by the IsDirectDC property. Boolean.
        /// </summary>
        public const string IsDirectDCFilter = "IsDirectDCFilter";

        /// <summary>
        /// Filters objects by containing a substring. Null or empty disables.
        /// </summary>
        public const string NameFilter = "NameFilter";

        public const string ServicePackageId = "ServicePackageId";

        public const string RegionId = "RegionId";

        public const string IncludeDefaultServicePackageAll = "IncludeDefaultServicePackageAll";

        public const string IsDueForRenewal = "IsDueForRenewal";

        /// <summary>
        /// nameof gives the string RegionType, matching the convention above while following any
        /// rename of the constant.
        /// </summary>
        public const string RegionType = nameof(RegionType);
    }
}
