namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Represents the user status.
    /// </summary>
    public enum UserStatus
    {
        /// <summary>
        /// User is active.
        /// </summary>
        Active = 1,

        /// <summary>
        /// User is pending.
        /// </summary>
        Pending = 2,

        /// <summary>
        /// User is suspended.
        /// </summary>
        Suspended = 3
    }
}
