/*
 * Response shapes for subscriptions: a wrapper holding an array, and one subscription.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class SubscriptionsVM
    {
        public SubscriptionVM[] Subscriptions { get; set; }
    }

    public sealed class SubscriptionVM
    {
        public int UserId { get; set; }

        public int ArticleId { get; set; }

        /// <summary>
        /// Status and QuotaCode use VM types rather than the WCF types used in SubscriptionDTO.
        /// </summary>
        public SubscriptionStatusVM Status { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public DateTime? RenewalDate { get; set; }

        /// <summary>
        /// Named Id here where SubscriptionDTO uses SubscriptionId, and Regions below matches that
        /// class's RegionsIds.
        /// </summary>
        public string Id { get; set; }

        public long Limit { get; set; }

        public long Remaining { get; set; }

        public QuotaCodeVM QuotaCode { get; set; }

        public int[] Regions { get; set; }
    }
}
