/*
 * Display data for one service package, filled by ToPackageViewModel from a
 * ServicePackageIndexDto.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class PackageLookupViewModel
    {
        /// <summary>
        /// Gets or sets the sequence number.
        /// </summary>
        public int SNo { get; set; }

        public int Id { get; set; }

        public ServicePackageStatus Status { get; set; }

        public string ArticleNumber { get; set; }

        public string Name { get; set; }

        public string Lifetime { get; set; }

        public long QuotaLimit { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Properties with internal setters are set only inside this assembly, for example by
        /// ToPackageViewModel. SalesOrgsId stays null when the DTO has no channel ids.
        /// </summary>
        public int[] SalesOrgsId { get; internal set; }

        public ServicePackageRestrictionType RestrictionType { get; set; }

        public SubscriptionRegionViewModel[] AllRegions { get; set; }

        public string RegionsGeographyJson { get; internal set; }

        public int RegionsPerSubscription { get; set; }

        public bool IsEnterprise { get; set; }

        public Quota PQuota { get; set; }

        /// <summary>
        /// This is null when PQuota is null, because it is taken from the quota's code.
        /// </summary>
        public QuotaCode? QuotaCode { get; set; }

        public int? MaxSimultaneousConsumerConnections { get; internal set; }
    }
}
