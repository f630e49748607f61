/*
 * Bundles a package id, region ids, a subscription id, an enterprise flag and a connection limit.
 * All of them are set through the constructor, though each stays writable afterwards.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    public sealed class ProductSubscription
    {
        public ProductSubscription(int packageId, int[] regionsIds, string subscriptionId, bool isEnterprise, int maxSimultaneousConsumerConnections)
        {
            this.PackageId = packageId;
            // A null region list becomes an empty array, so Regions is non-null right after
            // construction; a later setter call can still assign null.
            this.Regions = regionsIds ?? Array.Empty<int>();
            this.SubscriptionId = subscriptionId;
            this.IsEnterprise = isEnterprise;
            this.MaxSimultaneousConsumerConnections = maxSimultaneousConsumerConnections;
        }

        public int PackageId { get; set; }

        public int[] Regions { get; set; }

        public string SubscriptionId { get; set; }

        public bool IsEnterprise { get; set; }

        public int MaxSimultaneousConsumerConnections { get; set; }
    }
}
