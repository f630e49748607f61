/*
 * Maps a service package between the edit form and the service layer in both directions. ToDto
 * sends form values out with the same conversions as the create model, plus the Id. FromDto
 * rebuilds the form from an index DTO, undoing the ConnectionTime factor of 3600 and the 0 stored
 * for MaxConsumers. ServicePackageViewModel reuses the edit shape for display, with its own
 * FromDto that leaves QuotaLimit unscaled. In both FromDto methods, the caller passes in the list
 * of regions to choose from and it is stored as given, while the assigned ids come from the DTO.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Carries the fields of an existing package. Unlike the create model, it holds an Id and a
    /// region-change error map, and FromDto can fill it from a stored package.
    /// </summary>
    public class ServicePackageEditViewModel : ServicePackageModifyViewModel
    {
        /// <summary>
        /// ToDto copies this into the edit DTO, so it must be the Id of the package being changed.
        /// FromDto fills it from the index DTO.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Neither ToDto nor FromDto reads or sets these certificates or the flag below, so their
        /// values stay whatever the form binding or the caller assigns.
        /// </summary>
        public string[] SmartRoverCertificates  { get; set; }
        /// <summary>
        /// Starts false, so a form that never sets it reports the certificates as unchanged.
        /// </summary>
        public bool     SmartRoverCertificatesChanged { get; set; } = false;

        /// <summary>
        /// Maps a string key to an array of messages. FromDto leaves it null and ToDto does not
        /// send it.
        /// </summary>
        public Dictionary<string, string[]> ChangeRegionListValidationError { get; set; }
        /// <summary>
        /// Builds the edit DTO the same way the create model's ToDto does, with Id added. For
        /// ConnectionTime the factor of 3600 round-trips with FromDto: a stored 7200 shows as 2 and
        /// is sent back as 7200. When the DTO had no Members, this sends an empty product array,
        /// while missing distribution channels stay null and are sent as null.
        /// </summary>
        internal ServicePackageEditDto ToDto() => new ServicePackageEditDto
        {
            Id                            = Id,
            Status                        = (ServicePackageStatus) Status,
            Name                          = Name,
            ArticleNumber                 = ArticleNumber,
            Lifetime                      = (ServicePackageLifetime) Lifetime,
            Description                   = Description,
            Pricing                       = Pricing,
            Picture                       = Picture,
            AutoSubscription              = AutoSubscription,
            QuotaOverRun                  = QuotaOverRun,
            Products                      = AssignedProductIds,
            RegionsIds                    = AssignedRegionIds,
            QuotaLimit                    = QuotaCode == QuotaCode.ConnectionTime ? QuotaLimit * 3600 : QuotaLimit,
            QuotaCode                     = QuotaCode,
            DistributionChannelIds        = AssignedDistributionChannelIds,
            RegionsPerSubscription        = RegionsPerSubscription,
            RestrictionType               = RestrictionType,
            EnableQuotaAggregation        = EnableQuotaAggregation,
            EnableSmartRoverConnection    = EnableSmartRoverConnection,
            MaxConsumers                  = MaxConsumers ?? 0,
            MaxSimultaneousConsumerConnections = MaxSimultaneousConsumerConnections,
            IsEnterprise                  = ServicePackageSubscriptionType.Enterprise == SubscriptionType,
        };

        /// <summary>
        /// Builds the edit form from a stored package. A subscription-time QuotaLimit goes from
        /// seconds back to hours, the reverse of ToDto. A MaxConsumers of 0 becomes
        /// null, which matches ToDto's "?? 0" in the other direction. Missing members give an empty
        /// product list, and a missing quota gives QuotaCode.Invalid.
        /// </summary>
        internal static ServicePackageEditViewModel FromDto(ServicePackageIndexDto x,
            IEnumerable<Tuple<bool, Region>> allregions) =>
            new ServicePackageEditViewModel
            {
                Id                           = x.Id,
                Status                       = (int) x.Status,
                Name                         = x.Name,
                ArticleNumber                = x.ArticleNumber,
                Lifetime                     = (int) x.Lifetime,
                Description                  = x.Description,
                Pricing                      = x.Pricing,
                Picture                      = x.Picture, 
                AutoSubscription             = x.AutoSubscription, 
                QuotaOverRun                 = x.QuotaOverRun,
                AssignedProductIds           = x.Members?.Select(p => p.Id).ToArray() ?? Array.Empty<int>(),
                QuotaLimit                   = x.Quota?.Code == QuotaCode.ConnectionTime ? x.QuotaLimit / 3600 : x.QuotaLimit,
                QuotaCode                    = x.Quota?.Code ?? QuotaCode.Invalid,
                AssignedDistributionChannelIds = x.DistributionChannelIds?.ToArray(),
                AssignedRegionIds            = x.Regions.Select(c => c.Id).ToArray(),
                AllRegions                   = allregions,
                RegionsPerSubscription       = x.RegionsPerSubscription,
                RestrictionType              = x.RestrictionType,
                EnableQuotaAggregation       = x.EnableQuotaAggregation,
                EnableSmartRoverConnection   = x.EnableSmartRoverConnection,
                MaxConsumers                 = x.MaxConsumers == 0 ? default(int?) : x.MaxConsumers,
                MaxSimultaneousConsumerConnections = x.MaxSimultaneousConsumerConnections,
                SubscriptionType             = x.IsEnterprise ? ServicePackageSubscriptionType.Enterprise : ServicePackageSubscriptionType.Individual,
            };
    }

    /// <summary>
    /// Reuses the edit model's fields for display. Its FromDto takes an array of regions rather
    /// than any sequence. It shows QuotaLimit in stored units, so a ConnectionTime limit of 7200
    /// appears as 7200, not 2.
    /// </summary>
    public sealed class ServicePackageViewModel : ServicePackageEditViewModel
    {
        /// <summary>
        /// Same mapping as the edit FromDto, except that QuotaLimit is shown as stored and a null
        /// Regions gives null AssignedRegionIds instead of throwing.
        /// </summary>
        internal static ServicePackageViewModel FromDto(
            ServicePackageIndexDto x,   
            Tuple<bool, Region>[] allregions) =>
            new ServicePackageViewModel
            {
                Id                            = x.Id,
                Status                        = (int) x.Status,
                Name                          = x.Name,
                ArticleNumber                 = x.ArticleNumber,
                Lifetime                      = (int) x.Lifetime,
                Description                   = x.Description,
                Pricing                       = x.Pricing,
                Picture                       = x.Picture, 
                AutoSubscription              = x.AutoSubscription, 
                QuotaOverRun                  = x.QuotaOverRun,
                AssignedProductIds            = x.Members?.Select(p => p.Id).ToArray() ?? Array.Empty<int>(),
                QuotaLimit                    = x.QuotaLimit,
                QuotaCode                     = x.Quota?.Code ?? QuotaCode.Invalid,
                AssignedDistributionChannelIds = x.DistributionChannelIds?.ToArray(),
                AssignedRegionIds             = x.Regions?.Select(c => c.Id).ToArray(),
                AllRegions                    = allregions,
                RegionsPerSubscription        = x.RegionsPerSubscription,
                RestrictionType               = x.RestrictionType,
                EnableQuotaAggregation        = x.EnableQuotaAggregation,
                EnableSmartRoverConnection    = x.EnableSmartRoverConnection,
                MaxConsumers                  = x.MaxConsumers == 0 ? default(int?) : x.MaxConsumers,
                MaxSimultaneousConsumerConnections = x.MaxSimultaneousConsumerConnections,
                SubscriptionType              = x.IsEnterprise ? ServicePackageSubscriptionType.Enterprise : ServicePackageSubscriptionType.Individual,
            };
    }
}
