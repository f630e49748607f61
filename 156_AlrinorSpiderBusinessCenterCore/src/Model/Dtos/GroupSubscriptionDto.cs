/*
 * Group subscription models. Add and edit share status, package, user group, an optional start
 * date and the acting user from the abstract base; add takes a string subscription id and edit
 * takes the existing group id. The overview extends the GroupSubscription entity with display
 * names, and the view also adds the package lifetime.
 */
#region using

using System;

#endregion

namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public sealed class GroupSubscriptionAddDto : GroupSubscriptionDtoBase
    {
        public string GroupSubscriptionId { get; set; }
    }

    public abstract class GroupSubscriptionDtoBase
    {
        public GroupSubscriptionStatus Status { get; set; }
        public int ServicePackageId { get; set; }
        public int UserGroupId { get; set; }
        /// <summary>
        /// Null when no start date is given.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public int ActionByUserId { get; set; }
    }

    public sealed class GroupSubscriptionEditDto : GroupSubscriptionDtoBase
    {
        public int ExistingUserGroupId { get; set; }
    }

    public class GroupSubscriptionOverviewDto : GroupSubscription
    {
        public string ArticleNumber { get; set; }
        public string ServicePackageName { get; set; }
        public string CreatedByUser { get; set; }
        public string DistributionChannelName { get; set; }
        public string DealerName { get; set; }
        public string UserGroupName { get; set; }
    }

    public sealed class GroupSubscriptionViewDto : GroupSubscriptionOverviewDto
    {
        public ServicePackageLifetime Lifetime { get; set; }
    }
}
