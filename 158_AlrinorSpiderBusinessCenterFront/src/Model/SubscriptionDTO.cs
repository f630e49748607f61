/*
 * Full subscription state: owner and article ids, status, start, expiry and renewal dates, a
 * string subscription id, the quota limit and remaining amount, an optional quota code and region
 * ids.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;

    public sealed class SubscriptionDTO
    {
        public int UserId { get; set; }

        public int ArticleId { get; set; }

        public SubscriptionStatus Status { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public DateTime? RenewalDate { get; set; }

        public string SubscriptionId { get; set; }

        public long Limit { get; set; }

        public long Remaining { get; set; }

        public QuotaCode? QuotaCode { get; set; }

        public int[] RegionsIds { get; set; }
    }
}
