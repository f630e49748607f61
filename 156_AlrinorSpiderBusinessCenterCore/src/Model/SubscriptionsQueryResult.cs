/*
 * Pairs a list of subscription index records with a total count kept separately from the list.
 */
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class SubscriptionsQueryResult
    {
        public IList<SubscriptionIndexDto> Subscriptions { get; set; }
        public int TotalCount { get; set; }
    }
}
