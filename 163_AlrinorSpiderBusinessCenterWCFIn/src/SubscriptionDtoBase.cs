/*
 * Abstract base of the subscription create, edit and overview contracts, holding status, dates,
 * package, user and region ids.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Helpers;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// These KnownType entries let a derived instance travel wherever SubscriptionDtoBase is
    /// declared; a new derived contract needs its own entry here.
    /// </summary>
    [DataContract]
    [KnownType(typeof(SubscriptionOverviewDtoBase))]
    [KnownType(typeof(SubscriptionEditDto))]
    [KnownType(typeof(SubscriptionCreateDto))]
    public abstract class SubscriptionDtoBase
    {
        [DataMember]
        public int StatusNumeric
        {
            get { return (int)Status; }
            set { Status = (SubscriptionStatus)value; }
        }

        [IgnoreDataMember]
        public SubscriptionStatus Status { get; set; }

        [DataMember]
        public DateTime? ExpiryDate { get; set; }

        [DataMember]
        public int ServicePackageId { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public int[] RegionsIds { get; set; }
    }
}
