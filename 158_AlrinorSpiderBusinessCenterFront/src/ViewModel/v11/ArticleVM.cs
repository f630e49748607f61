using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    /// <summary>
    /// Article ViewModel
    /// </summary>
    public sealed class ArticleVM
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public ArticleStatusVM Status { get; set; }

        /// <summary>
        /// Gets or sets the lifetime.
        /// </summary>
        public ArticleLifetimeVM Lifetime { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the article number.
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether automatic subscription enabled.
        /// </summary>
        public bool AutoSubscription { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether quota overrun enabled.
        /// </summary>
        public bool QuotaOverRun { get; set; }

        /// <summary>
        /// Gets or sets the quota limit.
        /// </summary>
        public long QuotaLimit { get; set; }

        /// <summary>
        /// Gets or sets the quota code.
        /// </summary>
        public QuotaCodeVM QuotaCode { get; set; }

        /// <summary>
        /// Gets or sets the region restriction type.
        /// </summary>
        public ArticleRegionRestrictionVM RestrictionType { get; set; }

        /// <summary>
        /// Gets or sets maximum number of regions per subscription.
        /// </summary>
        public int RegionsPerSubscription { get; set; }

        /// <summary>
        /// Gets or sets the region ids.
        /// </summary>
        public int[] Regions { get; set; }

        /// <summary>
        /// Gets or sets the pricing id.
        /// </summary>
        public string Pricing { get; set; }
    }
}
