using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// Subscription ViewModel
    /// </summary>
    public sealed class SubscriptionVM
    {
        /// <summary>
        /// Gets or sets the user id
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Gets or sets the article id
        /// </summary>
        public int ArticleId { get; set; }

        /// <summary>
        /// Gets or sets the subscription status
        /// </summary>
        public SubscriptionStatusVM Status { get; set; }

        /// <summary>
        /// Gets or sets the start date
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Gets or sets the expiry date
        /// </summary>
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets the subscription id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the limit
        /// </summary>
        public long Limit { get; set; }

        /// <summary>
        /// Gets or sets the remaining
        /// </summary>
        public long Remaining { get; set; }

        /// <summary>
        /// Gets or sets the quota code
        /// </summary>
        public QuotaCodeVM QuotaCode { get; set; }

        /// <summary>
        /// Gets or sets the region ids for this subscription
        /// </summary>
        public int[] Regions { get; set; }
    }
}
