/*
 * Links a user group to one subscription over WCF through a subscription id, a package id, an
 * optional start date and a status carried as an int.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// WCF data item for user group member operations
    /// </summary>
    [DataContract]
    public class UserGroupSubscriptionDto
    {
        [DataMember]
        public string GroupSubscriptionId { get; set; }

        /// <summary>
        /// Reading or writing StatusNumeric goes straight to Status by a cast, so the two always
        /// agree and no value is rejected.
        /// </summary>
        [DataMember]
        public int StatusNumeric 
        {
            get => (int)Status;
            set => Status = (GroupSubscriptionStatus)value;
        }

        [IgnoreDataMember]
        public GroupSubscriptionStatus Status { get; set; }

        [DataMember]
        public int ServicePackageId { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }
    }
}
