/*
 * Input for creating a subscription that links a user to an article, with a status, an optional
 * expiry date and region ids.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;

    public sealed class CreateSubscriptionDTO
    {
        public int UserId { get; set; }

        public int ArticleId { get; set; }

        public SubscriptionStatus Status { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public int[] Regions { get; set; }
    }
}
