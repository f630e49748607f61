namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Represents the subscription status.
    /// </summary>
    public enum SubscriptionStatus
    {
        /// <summary>
        /// Subscription is active.
        /// </summary>
        Active = 1,

        /// <summary>
        /// Subscription is pending, meaning the user has claimed it, but is still in the process of signing
        /// the license text.
        /// </summary>
        Pending = 2,

        /// <summary>
        /// Subscription is inactive.
        /// </summary>
        Inactive = 3,

        /// <summary>
        /// Subscription is active and expired. Special status used during activation process of uninic subscription. Transition states between Active-Pending and Pending-Inactive. Do not save this status in DB.
        /// </summary>
        ActiveAndExpired = 4
    }
}
