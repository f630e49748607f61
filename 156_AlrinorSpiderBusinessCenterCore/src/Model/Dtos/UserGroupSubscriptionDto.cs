using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    /// <summary>
    /// One subscription attached to a user group; StartDate may be null.
    /// </summary>
    public sealed class UserGroupSubscriptionDto
    {
        /// <summary>
        /// Gets or sets the group subscription identifier.
        /// </summary>
        public string GroupSubscriptionId { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public GroupSubscriptionStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the service package identifier.
        /// </summary>
        public int ServicePackageId { get; set; }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        public DateTime? StartDate { get; set; }
    }
}
