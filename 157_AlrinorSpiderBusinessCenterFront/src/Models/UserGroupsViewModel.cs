/*
 * Maps user groups between service records and view models. UserGroupBase holds the fields shared
 * by the overview row, the detail model and the editable group model. The extension methods turn a
 * service UserGroup into an editable UserGroupVM and back into a UserGroupDto, converting the
 * nested group-subscription lists in both directions.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public abstract class UserGroupBase
    {
        public int Id { get; set; }
        public bool IsAll { get; set; }
        public string UserGroupName { get; set; }
        public string DistributionChannelName { get; set; }
        public string DealerName { get; set; }
        public int[] AssignedMemberIds { get; set; }

        /// <summary>
        /// Protected, so only the derived models can create instances.
        /// </summary>
        protected UserGroupBase() { }
    }

    public sealed class UserGroupsOverviewViewModel : UserGroupBase
    {
        /// <summary>
        /// A null Description becomes an empty string, and AllUsersCount takes the member count
        /// from the service record; AssignedMemberIds is left unset.
        /// </summary>
        internal UserGroupsOverviewViewModel(UserGroupMini x, int sNo)
        {
            SNo = sNo;
            Id = x.Id;
            IsAll = x.IsAll;
            UserGroupName = x.Name;
            Description = x.Description ?? "";
            DistributionChannelName = x.DistributionChannelName;
            DealerName = x.DealerName;
            AllUsersCount = x.MembersCount;
        }

        public int SNo { get; set; }
        public string Description { get; set; }
        public int AllUsersCount { get; set; }
    }

    public sealed class UserGroupDetailViewModel : UserGroupBase
    {
        public int UserId { get; set; }
        public string Description { get; set; }
    }

    public sealed class UserGroupVM : UserGroupBase
    {
        public int AllUsersCount { get; set; }
        public string Description { get; set; }
        public bool ShowGroupInLiveView { get; set; }
        public int DistributionChannelId { get; set; }
        public int? DealerId { get; set; }
        public List<GroupSubscriptionDetailViewModel> GroupSubscriptions { get; set; }
    }

    public static class UserGroupViewModelExtensions
    {
        /// <summary>
        /// IsAll and the channel and dealer names are not carried over. A null GroupSubscriptions
        /// list stays null because of the ?. guard.
        /// </summary>
        public static UserGroupDto ToDomainModel(this UserGroupVM userGroupModel) =>
            new UserGroupDto
            {
                Id = userGroupModel.Id,
                Name = userGroupModel.UserGroupName,
                Description = userGroupModel.Description,
                ShowGroupInLiveView = userGroupModel.ShowGroupInLiveView,
                Members = userGroupModel.AssignedMemberIds,
                DistributionChannelId = userGroupModel.DistributionChannelId,
                DealerId = userGroupModel.DealerId,
                GroupSubscriptions = userGroupModel.GroupSubscriptions?.ToDomainGroupSubscriptions()
            };

        /// <summary>
        /// Members?.ToArray() builds a new array, so edits to AssignedMemberIds do not touch the
        /// source collection; a null Members stays null. DealerName is not filled here.
        /// </summary>
        public static UserGroupVM ToViewModel(this UserGroup userGroup) =>
            new UserGroupVM
            {
                IsAll = userGroup.IsAll,
                Id = userGroup.Id,
                UserGroupName = userGroup.Name,
                Description = userGroup.Description,
                ShowGroupInLiveView = userGroup.ShowGroupInLiveView,
                AssignedMemberIds = userGroup.Members?.ToArray(),
                DistributionChannelId = userGroup.DistributionChannelId,
                DistributionChannelName = userGroup.DistributionChannelName,
                DealerId = userGroup.DealerId,
                GroupSubscriptions = userGroup.GroupSubscriptions?.ToViewGroupSubscriptions()
            };

        /// <summary>
        /// Select on a null source throws ArgumentNullException, which is why both callers guard
        /// with ?.; ToList runs the conversion at once rather than deferring it.
        /// </summary>
        public static List<GroupSubscriptionDetailViewModel> ToViewGroupSubscriptions(
            this IEnumerable<GroupSubscriptionViewDto> oldList) =>
            oldList.Select(item => item.ToDetailViewModel()).ToList();

        public static List<UserGroupSubscriptionDto> ToDomainGroupSubscriptions(
            this IEnumerable<GroupSubscriptionDetailViewModel> oldList) =>
            oldList.Select(item => item.ToDomainViewModel()).ToList();
    }
}
