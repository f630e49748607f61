/*
 * Lists users with their total count, plus the number of active subscriptions and an optional
 * allowed count.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System.Collections.Generic;

    public sealed class OverConsumptionResult
    {
        public IList<OverConsumptionResultUser> Users { get; set; }

        public int TotalCount { get; set; }

        public int ActiveSubscriptionsCount { get; set; }

        public int? AllowedCount { get; set; }
    }
}
