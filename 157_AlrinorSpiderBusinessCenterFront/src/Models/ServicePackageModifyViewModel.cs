/*
 * Abstract form data for service package editing. It covers identity and status, text, pricing and
 * picture, quota settings, and the assigned product, distribution channel and region ids. It also
 * holds restriction and subscription types, consumer limits, and region GeoJSON keyed by region
 * id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;


namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public abstract class ServicePackageModifyViewModel
    {
        public int PackageId { get; set; }

        /// <summary>
        /// Status and Lifetime are plain ints here, not the service's enum types.
        /// </summary>
        public int Status { get; set; }

        public string Name { get; set; }

        public string ArticleNumber { get; set; }

        public int Lifetime { get; set; }

        public string Description { get; set; }

        public string Pricing { get; set; }

        public byte[] Picture { get; set; }

        public bool AutoSubscription { get; set; }

        public bool QuotaOverRun { get; set; }

        public int[] AssignedProductIds { get; set; }

        public QuotaCode QuotaCode { get; set; }

        public long QuotaLimit { get; set; }

        public int[] AssignedDistributionChannelIds { get; set; }

        public int[] AssignedRegionIds { get; set; }

        /// <summary>
        /// Pairs each region with a bool flag, kept separately from AssignedRegionIds.
        /// </summary>
        public IEnumerable<Tuple<bool, Region>> AllRegions { get; set; }

        public int RegionsPerSubscription { get; set; }

        public ServicePackageRestrictionType RestrictionType { get; set; }

        public ServicePackageSubscriptionType SubscriptionType { get; set; }

        public bool EnableQuotaAggregation { get; set; }

        public bool EnableSmartRoverConnection { get; set; }

        /// <summary>
        /// These are nullable, so a form can leave the limits unset.
        /// </summary>
        public int? MaxConsumers { get; set; }

        public int? MaxSimultaneousConsumerConnections { get; set; }

        public Dictionary<int, string> RegionGeography { get; set; }
    }
}
