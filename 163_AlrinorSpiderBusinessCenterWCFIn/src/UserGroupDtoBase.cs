using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// WCF data item for user group base data
    /// </summary>
    [DataContract]
    [KnownType(typeof(UserGroupDto))]
    [KnownType(typeof(UserGroupMini))]
    public abstract class UserGroupDtoBase
    {
        /// <summary>
        /// Gets or sets Id of the group.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the User Group
        /// Mandatory property
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets description of the User Group
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the flag for visibility in the Live View.
        /// </summary>
        [DataMember]
        public bool ShowGroupInLiveView { get; set; }

        /// <summary>
        /// Gets or sets the Id of the DealerId.
        /// </summary>
        [DataMember]
        public int? DealerId { get; set; }

        /// <summary>
        /// Gets or sets the Id of the Distribution Channel.
        /// </summary>
        [DataMember]
        public int DistributionChannelId  { get; set; }
    }
}
