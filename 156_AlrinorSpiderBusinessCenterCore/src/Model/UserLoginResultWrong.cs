using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// User logins Result - Wrong
    /// </summary>
    public sealed class UserLoginResultWrong : UserLoginResultBase
    {
        /// <summary>
        /// Number of further attempts allowed before the account locks.
        /// </summary>
        public int RemainingLoginCount { get; set; }

        /// <summary>
        /// Null when no lock is in force.
        /// </summary>
        public DateTime? UnlockDate { get; set; }

        /// <summary>
        /// This value is set if login fails due to a license issue or subscription freeze.
        /// </summary>
        public UserLoginRejectReason RejectReason { get; set; }
    }
}
