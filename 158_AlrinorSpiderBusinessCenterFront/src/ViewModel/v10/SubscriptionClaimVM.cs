using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    /// <summary>
    /// TryDeleteOldOwner defaults to true both when constructed in code and when the JSON body
    /// omits it, so a client must send false to keep the old owner.
    /// </summary>
    public class SubscriptionClaimRequestVM
    {
        /// <summary>
        ///     The new owner of the subscription.
        ///     If null, then the subscription will be ownerless.
        /// </summary>
        public int? NewSubscriptionOwnerUserId { get; set; }

        /// <summary>
        ///     If the previous owner is a user without subscriptions,
        ///     should we delete that user?
        /// </summary>
        [DefaultValue(true)]
        public bool TryDeleteOldOwner { get; set; } = true;
    }

    public class SubscriptionClaimResultVM
    {
        /// <summary>
        /// ResultCode is a value type, so it always has a value in the output.
        /// </summary>
        [Required]
        public SubscriptionClaimResultCode ResultCode { get; set; }

        /// <summary>
        ///     The ID of the subscription that errored out
        /// </summary>
        public string ConflictingSubscriptionId { get; set; }

        /// <summary>
        ///     True if was specified and it was deleted, false otherwise
        /// </summary>
        public bool OldOwnerWasDeleted { get; set; }
    }
}
