/*
 * Returns a list of subscription index rows with a TotalCount set separately from the list's
 * length.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SubscriptionsQueryResult
    {
        [DataMember]
        public IList<SubscriptionIndexDto> Subscriptions { get; set; }

        [DataMember]
        public int TotalCount { get; set; }
    }
}
