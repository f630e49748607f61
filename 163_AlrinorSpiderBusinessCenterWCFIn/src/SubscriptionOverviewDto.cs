/*
 * Adds the owner's name, user group, creation and activation dates, and trial, cancellation,
 * renewal and notification fields to the shared overview.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// KnownType(SubscriptionViewDto) lets that type travel where SubscriptionOverviewDto is
    /// declared.
    /// </summary>
    [DataContract]
    [KnownType(typeof(SubscriptionViewDto))]
    public class SubscriptionOverviewDto : SubscriptionOverviewDtoBase
    {
        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public DateTime? CreatedDate { get; set; }

        [DataMember]
        public DateTime? FirstActivationDate { get; set; }

        /// <summary>
        /// UserGroupId is a non-nullable int, so a missing group arrives as 0.
        /// </summary>
        [DataMember]
        public int UserGroupId { get; set; }

        [DataMember]
        public string UserGroupName { get; set; }

        [DataMember]
        public bool IsCancelled { get; set; }

        [DataMember]
        public bool IsTrial { get; set; }

        [DataMember]
        public bool MarkForAutoRenewal { get; set; }

        [DataMember]
        public int? SentNotification { get; set; }
    }
}
