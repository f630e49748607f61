/*
 * Computes a subscription's renewal date by moving its expiry date back by its grace period in
 * days, or returns null when no expiry date is set.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    using System;
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;

    public static class SubscriptionviewExtensions
    {
        public static DateTime? RenewalDate(this SubscriptionViewDto sub)
        {
            var date = sub.ExpiryDate;
            if (!date.HasValue)
            {
                return null;
            }
            return date.Value.AddDays(-sub.GracePeriodDays);
        }
    }
}
