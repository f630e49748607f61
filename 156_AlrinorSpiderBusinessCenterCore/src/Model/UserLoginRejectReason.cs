namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Represents the potential reasons why a user login could have failed (for mobile devices)
    /// </summary>
    public enum UserLoginRejectReason
    {
        /// <summary>
        /// The reason for the failed login is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The user is disabled or missing.
        /// </summary>
        DisabledOrMissing = 1,

        /// <summary>
        /// The user is locked.
        /// </summary>
        Locked = 2,

        /// <summary>
        /// The user provided the wrong password.
        /// </summary>
        WrongPassword = 3,

        /// <summary>
        /// Enterprise Subscription - user hasn't got subscription.
        /// </summary>
        NoEnterpriseSubscriptionFound = 4,

        /// <summary>
        /// Sso user are allowed to login only via SBC.
        /// </summary>
        SsoLoginWithSbc = 5
    }
}
