using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SubscriptionCreateDto : SubscriptionDtoBase
    {
        // If subscription id is not provided - service must autogenerate it
        [DataMember]
        public string SubscriptionId { get; set; }

        /// <summary>
        /// Nullable, so leaving it out creates the subscription with no user group.
        /// </summary>
        [DataMember]
        public int? UserGroupId { get; set; }
    }
}
