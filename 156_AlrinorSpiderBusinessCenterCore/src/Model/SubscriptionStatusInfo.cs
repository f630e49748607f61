/*
 * Holds a subscription count and whether any are expired or exceeded.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class SubscriptionStatusInfo
    {
        public int TotalNumber { get; set; }
        public bool ContainsExpiredOrExceeded { get; set; }
    }
}
