#nullable enable
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Describes how the BC sees the Azure users.
    /// </summary>
    public enum SsoUserStatus : byte
    {
        /// <summary>
        /// This BC doesn't have a credential that is the given SSO user.
        /// </summary>
        Unlinked = 0,

        /// <summary>
        /// This BC has a BC user with the given SSO account, and an SSO grant also exists.
        /// </summary>
        LinkedAndActive,

        /// <summary>
        /// This BC has a BC user with the given SSO account, but an SSO grant does not exist.
        /// </summary>
        LinkedAndInactive
    }
}
