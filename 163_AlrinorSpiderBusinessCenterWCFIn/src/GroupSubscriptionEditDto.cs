/*
 * Edit request that holds the base subscription fields plus ExistingUserGroupId, kept alongside
 * the base UserGroupId.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class GroupSubscriptionEditDto : GroupSubscriptionDtoBase
    {
        [DataMember]
        public int ExistingUserGroupId { get; set; }
    }
}
