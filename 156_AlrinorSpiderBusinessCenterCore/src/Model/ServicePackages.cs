using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Service package entity. The constructor fills every navigation collection, so a new instance
    /// can be added to without null checks.
    /// </summary>
    public class ServicePackages : IEntity
    {
        /// <summary>
        /// Empty lists, not null, so code building a package can call Add straight away.
        /// </summary>
        public ServicePackages()
        {
            GroupsSubscriptions = new List<GroupSubscription>();
            Subscriptions = new List<Subscription>();
            Members = new List<ProductsXServicePackages>();
            DistributionChannels = new List<ServicePackagesXDistributionChannels>();
            Regions = new List<ServicePackagesXRegions>();
        }

        public int Id { get; set; }

        [Required]
        [StringLength(256)]
        public string Name { get; set; }
        [StringLength(256)]
        public string ArticleNumber { get; set; }
        /// <summary>
        /// Nullable, so a package may have no status recorded at all.
        /// </summary>
        public ServicePackageStatus? Status { get; set; }
        /// <summary>
        /// Nullable. Callers must check HasValue before calling CalculateExpiryDate, which takes a
        /// non-nullable lifetime.
        /// </summary>
        public ServicePackageLifetime? Lifetime { get; set; }
        [StringLength(600)]
        public string Description { get; set; }
        [StringLength(256)]
        public string Pricing { get; set; }
        /// <summary>
        /// Raw image bytes with no length limit, unlike the string columns, which are capped at 256
        /// or 600 characters.
        /// </summary>
        public byte[] Picture { get; set; }
        public bool? AutoSubscription { get; set; }
        public bool? QuotaOverrun { get; set; }
        /// <summary>
        /// Read together with the Regions relation that links this package to regions.
        /// </summary>
        public int RegionsPerSubscription { get; set; }
        public ServicePackageRestrictionType RestrictionType { get; set; }
        public DateTime LastModified { get; set; }
        public bool EnableQuotaAggregation { get; set; }
        public bool EnableSmartRoverConnection { get; set; }
		/// <summary>
		/// True if the service package should be shown to the end user as belonging
		/// to an "Enterprise Subscription"
		/// </summary>
		public bool IsEnterprise { get; set; }
        /// <summary>
        /// When <see cref="IsEnterprise"/> is true, this specifies the maximum number of rovers
        /// that the enterprise can have in total.
        /// </summary>
		public int MaxConsumers { get; set; }
        /// <summary>
        /// Gets or sets the maximum number of connections the subscriptions to this service package can have simultaneously from one client
        /// to one site.
        /// </summary>
        public int? MaxSimultaneousConsumerConnections { get; set; }
		public IList<GroupSubscription> GroupsSubscriptions { get; set; }
        public IList<ServicePackagesXRegions> Regions { get; set; }
        public IList<Subscription> Subscriptions { get; set; }
        public IList<ProductsXServicePackages> Members { get; set; }
        /// <summary>
        /// Foreign key for Quota. A null value means the package has no quota.
        /// </summary>
        public int? QuotaId { get; set; }
        public Quota Quota { get; set; }
        public IList<ServicePackagesXDistributionChannels> DistributionChannels { get; set; }

    }
}
