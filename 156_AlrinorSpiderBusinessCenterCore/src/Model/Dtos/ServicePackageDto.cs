/*
 * Service package input models. The abstract base holds the package settings, create adds product
 * ids, region ids and a quota code, and edit extends create with the package id. The index model
 * derives from the base directly, so it lacks the create-only fields.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    #region using

    using System.Collections.Generic;

    #endregion

    public class ServicePackageCreateDto : ServicePackageDtoBase
    {
        public int[] Products { get; set; }
        public int[] RegionsIds { get; set; }

        public QuotaCode QuotaCode { get; set; }
    }

    public abstract class ServicePackageDtoBase
    {
        public ServicePackageStatus Status { get; set; }
        public string Name { get; set; }
        public string ArticleNumber { get; set; }
        public ServicePackageLifetime Lifetime { get; set; }
        public string Description { get; set; }
        public string Pricing { get; set; }
        public byte[] Picture { get; set; }
        public bool AutoSubscription { get; set; }
        public bool QuotaOverRun { get; set; }
        public long QuotaLimit { get; set; }
        public int RegionsPerSubscription { get; set; }
        public bool EnableQuotaAggregation { get; set; }
        public bool EnableSmartRoverConnection { get; set; }
        public bool IsEnterprise { get; set; }
        public ServicePackageRestrictionType RestrictionType { get; set; }
        /// <summary>
        /// An enumerable here, while product and region ids use arrays.
        /// </summary>
        public IEnumerable<int> DistributionChannelIds { get; set; }
        public int MaxConsumers { get; set; }
        /// <summary>
        /// Nullable, unlike MaxConsumers, so it can be left unset.
        /// </summary>
        public int? MaxSimultaneousConsumerConnections { get; set; }
    }

    public sealed class ServicePackageEditDto : ServicePackageCreateDto
    {
        public int Id { get; set; }
    }
}
