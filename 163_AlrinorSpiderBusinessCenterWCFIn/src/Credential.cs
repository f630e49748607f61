/*
 * Data contract for a user credential. It holds identity, login and NTRIP account strings, contact
 * details, login tracking fields, the owning company and SSO details. Its two enums,
 * CredentialType and SsoStatus, are serialized only through int wrapper properties.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class Credential
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string NtripUserName { get; set; }

        [DataMember]
        public string NtripPassword { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string JobTitle { get; set; }

        [DataMember]
        public string MobilePhone { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        /// <summary>
        /// CompanyId and the nested Company are separate members; nothing here keeps the id equal
        /// to the object's id.
        /// </summary>
        [DataMember]
        public int CompanyId { get; set; }

        [DataMember]
        public Company Company { get; set; }

        /// <summary>
        /// Nullable, so null is a valid value for each of these three times.
        /// </summary>
        [DataMember]
        public DateTime? LastFailedLogin { get; set; }

        [DataMember]
        public DateTime? LastSuccessfulLogin { get; set; }

        [DataMember]
        public DateTime? UnlockDate { get; set; }

        /// <summary>
        /// A plain counter; no reset or lock logic lives in this type.
        /// </summary>
        [DataMember]
        public int FailedLoginCount { get; set; }

        /// <summary>
        /// The setter casts with no check, so any int is stored, whether or not CredentialType
        /// defines it.
        /// </summary>
        [DataMember]
        public int CredentialTypeNumeric
        {
            get { return (int)this.CredentialType; }
            set { this.CredentialType = (CredentialType)value; }
        }

        [IgnoreDataMember]
        public CredentialType CredentialType { get; set; }

        [DataMember]
        public string DefaultLanguage { get; set; }

        /// <summary>
        /// A byte array carried whole in each message; it is null when unset.
        /// </summary>
        [DataMember]
        public Byte[] Picture { get; set; }

        [DataMember]
        public string LastKnownSessionToken { get; set; }

        [DataMember]
        public SsoUserDetails SsoUserDetails { get; set; }

        /// <summary>
        /// The same unchecked int-to-enum wrapper, here for SsoUserStatus.
        /// </summary>
        [DataMember]
        public int SsoStatusNumeric
        {
            get { return (int)SsoStatus; }
            set { SsoStatus = (SsoUserStatus)value; }
        }

        [IgnoreDataMember]
        public SsoUserStatus SsoStatus { get; set; }

        /// <summary>
        /// Not nullable, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime LastUpdated { get; set; }
    }
}
