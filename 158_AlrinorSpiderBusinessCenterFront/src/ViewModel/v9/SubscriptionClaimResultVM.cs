using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// A result of a subscription claim request.
    /// </summary>
    public class SubscriptionClaimResultVM
    {
        /// <summary>
        /// Gets or sets the result code of the claim request.
        /// </summary>
        [Required]
        public SubscriptionClaimResultCode ResultCode { get; set; }

        /// <summary>
        /// Gets or sets the id of the subscription that conflicted with the claimed subscription after the claim.
        /// </summary>
        public string ConflictingSubscriptionId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user (or the new user in case of subscription reassignment) was deleted because they were left without subscriptions.
        /// </summary>
        public bool OldOwnerWasDeleted { get; set; }
    }
}
