/*
 * Add request that holds the shared subscription fields of the base class plus a
 * GroupSubscriptionId string.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class GroupSubscriptionAddDto : GroupSubscriptionDtoBase
    {
        [DataMember]
        public string GroupSubscriptionId { get; set; }
    }
}
