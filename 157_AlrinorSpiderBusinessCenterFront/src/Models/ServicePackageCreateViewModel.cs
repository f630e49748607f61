/*
 * Collects the form values for a new service package and turns them into the service-layer create
 * DTO. It inherits the shared package fields from ServicePackageModifyViewModel and adds
 * certificate fields. ToDto is the one step that converts form units and nullable values into the
 * stored form.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class ServicePackageCreateViewModel : ServicePackageModifyViewModel
    {
        public string[] SmartRoverCertificates   { get; set; }
        public bool     SmartRoverCertificatesChanged { get; set; } = false;
        
        /// <summary>
        /// Casts the int Status and Lifetime to their enums. It multiplies QuotaLimit by 3600 only
        /// for ConnectionTime, so 2 becomes 7200. A null MaxConsumers is sent as 0, and
        /// IsEnterprise is true only for the Enterprise subscription type.
        /// </summary>
        internal ServicePackageCreateDto ToDto() => new ServicePackageCreateDto
        {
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
    }
}
