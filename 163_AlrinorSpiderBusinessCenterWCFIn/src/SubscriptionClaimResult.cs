using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SubscriptionClaimResult
    {
        /// <summary>
        /// Serialized as an int, so a caller must map unknown codes itself.
        /// </summary>
        [DataMember]
        public int ResultCodeNumeric
        {
            get { return (int) ResultCode; }
            set { ResultCode = (SubscriptionClaimResultCode) value; }
        }

        [IgnoreDataMember]
        public SubscriptionClaimResultCode ResultCode { get; set; }

        /// <summary>
        /// Set when the claim collides with another subscription. It is likely null otherwise.
        /// </summary>
        [DataMember]
        public string ConflictingSubscriptionId { get; set; }

        // Can be different from TryDeleteOldOwner passed in request, since
        // marking subscription as deleted can fail because of being non-trial subscription
        [DataMember]
        public bool OldOwnerWasDeleted { get; set; }
    }
}
