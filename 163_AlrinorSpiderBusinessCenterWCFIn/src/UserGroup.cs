using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// WCF data item for user group member operations
    /// </summary>
    [DataContract]
    public class UserGroup
    {
        /// <summary>
        /// Error keys returned as text; clients compare these exact strings, so renaming them
        /// breaks that matching.
        /// </summary>
        public const string CannotBeEmpty = "CannotBeEmpty";
        public const string CannotChangeDc = "CannotChangeDc";
        public const string CannotDeleteSubExists = "CannotDeleteSubExists";

        /// <summary>
        /// Gets or sets the unique identifier
        /// </summary>
        [DataMember] 
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the group name
        /// </summary>
        [DataMember] 
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the group description
        /// </summary>
        [DataMember] 
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the live view enabled flag
        /// </summary>
        [DataMember] 
        public bool ShowGroupInLiveView { get; set; }

        /// <summary>
        /// Gets or sets the list of members ids
        /// </summary>
        [DataMember]
        public IList<int> Members { get; set; }

        /// <summary>
        /// Gets or sets the list of group subscriptions
        /// </summary>
        [DataMember] 
        public IList<GroupSubscriptionViewDto> GroupSubscriptions { get; set; }

        /// <summary>
        /// Nullable, unlike DistributionChannelId, so a group may have no dealer but always has a
        /// channel id.
        /// </summary>
        [DataMember]
        public int? DealerId { get; set; }

        [DataMember]
        public int DistributionChannelId  { get; set; }

        [DataMember]
        public string DistributionChannelName  { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        /// <summary>
        /// Also present on UserGroupMini; both types carry the same flag.
        /// </summary>
        [DataMember]
        public bool IsAll { get; set; }
    }
}
