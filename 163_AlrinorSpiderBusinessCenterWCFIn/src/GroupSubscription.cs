/*
 * Data contract for a group subscription; the status enum is sent as an int. The KnownType
 * attribute lets the derived overview type be sent where this base type is declared.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    [KnownType(typeof(GroupSubscriptionOverviewDto))]
    public class GroupSubscription
    {
        /// <summary>
        /// These string constants have no DataMember attribute, so they are not serialized. Their
        /// text matches their names.
        /// </summary>
        public const string UserActivationConflictWithGS = "UserActivationConflictWithGS";
        public const string CannotDeleteMSDirectly = "CannotDeleteMSDirectly";

        [DataMember]
        public int ServicePackageId { get; set; }

        /// <summary>
        /// This is how Status is sent. The getter casts the enum to int and the setter casts back
        /// without a range check, so a number such as 99 is stored and returned unchanged.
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

        /// <summary>
        /// The serializer skips this property; it is sent only through StatusNumeric.
        /// </summary>
        [IgnoreDataMember]
        public GroupSubscriptionStatus Status { get; set; }

        [DataMember]
        public DateTime? CreatedDate { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public string GroupSubscriptionId { get; set; }

        [DataMember]
        public DateTime? FirstActivationDate { get; set; }

        [DataMember]
        public int CreatedByUserId { get; set; }

        [DataMember]
        public int ActivatedByUserId { get; set; }

        [DataMember]
        public int UserGroupId { get; set; }
    }
}
