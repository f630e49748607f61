using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    /// <summary>
    /// Full group view: the base fields plus member user ids and the group's subscriptions.
    /// </summary>
    public sealed class UserGroupDto : UserGroupDtoBase
    {
        /// <summary>
        /// Collection of users on group
        /// </summary>
        public IList<int> Members { get; set; }
        /// <summary>
        /// Collection of group subscriptions
        /// </summary>
        public IList<UserGroupSubscriptionDto> GroupSubscriptions { get; set; }
    }
}
