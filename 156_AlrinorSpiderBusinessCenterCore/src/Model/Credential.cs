/*
 * Describes a login credential with DataAnnotations length and required limits, login tracking
 * fields, and links to its company, preferences, enterprise consumer, user and SSO details.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class Credential
    {
        /// <summary>
        /// Starts Preferences as an empty list so entries can be added without a null check; every
        /// other reference property stays null until set.
        /// </summary>
        public Credential()
        {
            Preferences = new List<UserPreferences>();
        }

        [Required]
        public int Id { get; set; }

        [Required]
        [StringLength(128)]
        public string UserName { get; set; }

        /// <summary>
        /// Both UserName and Password are required and capped at 128 characters under
        /// DataAnnotations validation.
        /// </summary>
        [Required]
        [StringLength(128)]
        public string Password { get; set; }

        [StringLength(128)]
        public string NtripUserName { get; set; }

        [StringLength(128)]
        public string NtripPassword { get; set; }

        [StringLength(64)]
        public string FirstName { get; set; }

        [StringLength(64)]
        public string LastName { get; set; }

        [StringLength(64)]
        public string JobTitle { get; set; }

        [StringLength(64)]
        public string MobilePhone { get; set; }

        [StringLength(128)]
        public string EmailAddress { get; set; }

        public int CompanyId { get; set; }

        public Company Company { get; set; }

        /// <summary>
        /// LastFailedLogin, LastSuccessfulLogin and UnlockDate are nullable so each can stay unset,
        /// while FailedLoginCount is a plain int that starts at zero.
        /// </summary>
        public DateTime? LastFailedLogin { get; set; }

        public DateTime? LastSuccessfulLogin { get; set; }

        public DateTime? UnlockDate { get; set; }

        public int FailedLoginCount { get; set; }

        public CredentialType CredentialType { get; set; }

        [StringLength(10)]
        public string DefaultLanguage { get; set; }

        /// <summary>
        /// Raw image bytes with no length limit set here.
        /// </summary>
        public byte[] Picture { get; set; }

        /// <summary>
        /// Capped at 256 characters under DataAnnotations validation.
        /// </summary>
        [StringLength(256)]
        public string LastKnownSessionToken { get; set; }

        [NotForWcf]
        public IList<UserPreferences> Preferences { get; set; }

        /// <summary>
        /// Contains additional data used for special cases of SBC consumers.
        /// Not for SBCers.
        /// </summary>
        [NotForWcf]
        public EnterpriseConsumer EnterpriseConsumer { get; set; }

        /// <deprecated>Do not use anymore.</deprecated>
        [NotForWcf]
        public User User { get; set; }

        public SsoUserDetails SsoUserDetails { get; set; }

        public SsoUserStatus SsoStatus { get; set; }

        public DateTime LastUpdated { get; set; }
    }
}
