using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// WCF data item for user group basic data operations
    /// </summary>
    [DataContract]
    public class UserGroupMini : UserGroupDtoBase
    {
        /// <summary>
        /// Names are sent with the ids so a list view needs no further lookups.
        /// </summary>
        [DataMember]
        public string DistributionChannelName { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        /// <summary>
        /// Same meaning as UserGroup.IsAll.
        /// </summary>
        [DataMember]
        public bool IsAll { get; set; }

        /// <summary>
        /// The count of all members in given user group.
        /// </summary>
        [DataMember]
        public int MembersCount { get; set; }
    }
}
