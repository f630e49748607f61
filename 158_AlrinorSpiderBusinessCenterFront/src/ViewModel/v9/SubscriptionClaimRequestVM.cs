using System.ComponentModel;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// Represents a request for <see cref="SubscriptionClaimResultVM"/>.
    /// </summary>
    public class SubscriptionClaimRequestVM
    {
        /// <summary>
        /// Gets or sets the new subscription owner user identifier.
        /// Optional.
        /// </summary>
        public int? NewSubscriptionOwnerUserId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to try delete the old owner after subscription reassignment.
        /// Defaults to true.
        /// </summary>
        [DefaultValue(true)]
        public bool TryDeleteOldOwner { get; set; } = true;
    }
}
