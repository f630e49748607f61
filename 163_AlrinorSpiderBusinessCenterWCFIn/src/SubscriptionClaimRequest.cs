/*
 * Asks for a subscription, given by its id, to move to a new owner, optionally trying to delete
 * the old owner.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SubscriptionClaimRequest
    {
        [DataMember]
        public string SubscriptionId { get; set; }
        [DataMember]
        public bool TryDeleteOldOwner { get; set; }
        [DataMember]
        public int NewSubscriptionOwnerUserId { get; set; }
    }
}
