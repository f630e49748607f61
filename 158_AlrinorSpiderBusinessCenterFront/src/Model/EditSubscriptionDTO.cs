/*
 * Input for changing a subscription: a non-nullable expiry date, a renew flag and region ids.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public sealed class EditSubscriptionDTO
    {
        public DateTime ExpiryDate { get; set; }

        public bool IsRenew { get; set; }

        public int[] Regions { get; set; }
    }
}
