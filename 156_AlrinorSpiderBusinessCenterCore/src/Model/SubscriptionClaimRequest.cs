namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Request to take over an existing subscription by its identifier.
    /// </summary>
    public class SubscriptionClaimRequest
    {
        /// <summary>
        /// Identifier of the subscription to claim, as a string.
        /// </summary>
        public string SubscriptionId { get; set; }
        /// <summary>
        /// If this is set to true then the existing subscription owner's subscription will be deleted.
        /// </summary>
        public bool TryDeleteOldOwner { get; set; }

        /// <summary>
        /// If not 0 the chowdown on new subscription owner will be done by using another user instead of the current one.
        /// </summary>
        public int NewSubscriptionOwnerUserId { get; set; }
    }
}
