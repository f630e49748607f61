/*
 * Summarizes subscriptions as a total count and whether any are expired or exceeded.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SubscriptionStatusInfo
    {
        [DataMember]
        public int TotalNumber { get; set; }

        [DataMember]
        public bool ContainsExpiredOrExceeded { get; set; }

    }
}
