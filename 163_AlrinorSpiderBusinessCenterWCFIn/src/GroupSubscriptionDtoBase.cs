/*
 * Abstract base for subscription add and edit requests. Its KnownType list lets either derived
 * type be deserialized where this base is declared. Status is sent as an int and every other
 * member is a plain DataMember.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    [KnownType(typeof(GroupSubscriptionAddDto))]
    [KnownType(typeof(GroupSubscriptionEditDto))]
    public abstract class GroupSubscriptionDtoBase
    {
        /// <summary>
        /// Status is sent as this int. The casts in both directions do no range check.
        /// </summary>
        [DataMember]
        public int StatusNumeric
        {
            get
            {
                return (int) Status;
            }
            set
            {
                Status = (GroupSubscriptionStatus) value;
            }
        }

        [IgnoreDataMember]
        public GroupSubscriptionStatus Status { get; set; }

        [DataMember]
        public int ServicePackageId { get; set; }

        [DataMember]
        public int UserGroupId { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public int ActionByUserId { get; set; }
    }
}
