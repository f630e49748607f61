/*
 * Holds one row of a user listing for WCF: ids, names, company, dealer and channel names, email,
 * registration and unlock dates, plus status, privileges and single sign-on status. Each of the
 * three enums is hidden from the contract and exposed as an int through a casting property. The
 * wire therefore carries only integers, and any integer received is accepted.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// WCF data item for user index data
    /// </summary>
    [DataContract]
    public class UserIndexDto
    {
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// RegistrationDate and UnlockDate are nullable, so either one can be sent with no value.
        /// </summary>
        [DataMember]
        public DateTime? RegistrationDate { get; set; }

        [DataMember]
        public int CredentialId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public int StatusNumeric
        {
            get => (int)Status; 
            set => Status = (UserStatus)value;
        }

        [IgnoreDataMember]
        public UserStatus Status { get; set; }

        /// <summary>
        /// Privileges uses the same unchecked int cast as Status above.
        /// </summary>
        [DataMember]
        public int PrivilegesNumeric
        {
            get => (int)Privileges;
            set => Privileges = (UserPrivileges)value;
        }

        [IgnoreDataMember]
        public UserPrivileges Privileges { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string DistributionChannelName { get; set; }

        [DataMember]
        public DateTime? UnlockDate { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        /// <summary>
        /// With no Name given on the attribute, the property name SsoUSerStatusNumeric, including
        /// its capital S, becomes the serialized member name. Renaming it changes the contract that
        /// both sides share.
        /// </summary>
        [DataMember]
        public int SsoUSerStatusNumeric
        {
            get => (int) SsoUSerStatus;
            set => SsoUSerStatus = (SsoUserStatus) value;
        }

        [IgnoreDataMember]
        public SsoUserStatus SsoUSerStatus { get; set; }
    }
}
