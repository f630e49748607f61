namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Whether user has subscriptions
    /// </summary>
    public enum HasSubscriptionStatus
    {
        /// <summary>
        /// Do not have any subscriptions
        /// </summary>
        None = 1,

        /// <summary>
        /// Expired or exceed
        /// </summary>
        ExpiredOrExceeded,

        /// <summary>
        /// Active
        /// </summary>
        Active
    }
}
