/*
 * Carries a request to claim a subscription for an optional new owner, and the result of that
 * claim.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public class SubscriptionClaimRequestVM
    {
        public int? NewSubscriptionOwnerUserId { get; set; }
        [DefaultValue(true)]
        public bool TryDeleteOldOwner { get; set; } = true;

    }

    public class SubscriptionClaimResultVM
    {
        /// <summary>
        /// Marked required even though an enum always has a value.
        /// </summary>
        [Required]
        public SubscriptionClaimResultCode ResultCode { get; set; }
        public String ConflictingSubscriptionId { get; set; }
        public Boolean OldOwnerWasDeleted { get; set; }
    }
}
