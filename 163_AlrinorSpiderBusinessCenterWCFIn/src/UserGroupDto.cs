using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// WCF data item for user group member operations
    /// </summary>
    [DataContract]
    public class UserGroupDto : UserGroupDtoBase
    {
        /// <summary>
        /// Gets or sets the list of members ids
        /// </summary>
        [DataMember]
        public IList<int> Members { get; set; }

        /// <summary>
        /// Gets or sets the list of group subscriptions
        /// </summary>
        [DataMember]
        public IList<UserGroupSubscriptionDto> GroupSubscriptions { get; set; }
    }
}
