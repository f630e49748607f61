/*
 * One user row in an over-consumption listing: identity and names, company, dealer and channel
 * names, privileges, subscription count, last login and maximum simultaneous access.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class OverConsumptionResultUser
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// RegistrationDate and LastLogin are nullable, so either may be absent.
        /// </summary>
        [DataMember]
        public DateTime? RegistrationDate { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string DistributionChannelName { get; set; }

        /// <summary>
        /// Privileges are sent as this int. The setter casts without validation, so any int, for
        /// example 0, is kept as given.
        /// </summary>
        [DataMember]
        public int PrivilegesNumeric
        {
            get
            {
                return (int)Privileges;
            }
            set
            {
                Privileges = (UserPrivileges)value;
            }
        }

        [IgnoreDataMember]
        public UserPrivileges Privileges { get; set; }

        [DataMember]
        public int SubsCount { get; set; }

        [DataMember]
        public DateTime? LastLogin { get; set; }

        [DataMember]
        public int MaxSimultaneousAccess { get; set; }
    }
}
