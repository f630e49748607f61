/*
 * Carries one row of a user listing: ids, names, company, status and privileges, plus dealer and
 * distribution-channel names, unlock date, email address and SSO status. It holds only
 * auto-properties, so unset strings and nullable dates stay null.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    /// <summary>
    /// This is for user index :)
    /// </summary>
    public sealed class UserIndexDto
    {
        public int Id { get; set; }

        public DateTime? RegistrationDate { get; set; }

        public int CredentialId { get; set; }

        public string UserName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Company { get; set; }

        public UserStatus Status { get; set; }

        public UserPrivileges Privileges { get; set; }

        // Additional information

        public string DealerName { get; set; }

        public string DistributionChannelName { get; set; }

        public DateTime? UnlockDate { get; set; }
        public string EmailAddress { get; set; }

        public SsoUserStatus SsoUSerStatus { get; set; }
    }
}
