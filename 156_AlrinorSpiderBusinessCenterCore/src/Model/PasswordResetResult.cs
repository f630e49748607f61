#nullable enable
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Describes the results of using a password reset fully.
    /// </summary>
    public enum PasswordResetResult : byte
    {
        /// <summary>
        /// The token wasn't used to try to reset the password.
        /// </summary>
        NotUsed = 0,

        /// <summary>
        /// The password was reset successfully.
        /// </summary>
        Success,

        /// <summary>
        /// The provided token was invalid.
        /// </summary>
        TokenNotFound,

        /// <summary>
        /// The provided token has expired.
        /// </summary>
        TokenExpired,

        /// <summary>
        /// The user to whom this token belongs, no longer exist.
        /// </summary>
        CredentialNotFound
    }
}
