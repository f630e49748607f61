// Stands in for the Spider server's UAM admin service: user groups and group subscriptions, with
// the member subscriptions an active group subscription gives the group's members, from the same
// in-memory store (see InMemoryUAMAdminService.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		/// <summary>
		/// Group 1 is the Everyone group: all users, not edited or deleted by the frontend.
		/// </summary>
		private readonly Dictionary<int, UserGroup> _groups = new Dictionary<int, UserGroup>
		{
			[1] = new UserGroup { Id = 1, Name = "Everyone", IsAll = true, Members = new List<int>() }
		};

		private readonly List<GroupSubscriptionViewDto> _groupSubscriptions = new List<GroupSubscriptionViewDto>();
		private int _nextSubscriptionNumber = 1;

		private WcfUser SessionUser(string sessionToken) => UserOf(sessionToken) ?? throw new UnauthorizedAccessException("No active session");

		private static IEnumerable<T> Page<T>(IEnumerable<T> all, WcfQueryDetails queryDetails)
		{
			var page = all.Skip(queryDetails?.SkipSize ?? 0);
			return queryDetails != null && queryDetails.PageSize > 0 ? page.Take(queryDetails.PageSize) : page;
		}

		private static bool Matches(string value, WcfQueryDetails queryDetails) =>
			string.IsNullOrEmpty(queryDetails?.FilterString) || (value ?? "").IndexOf(queryDetails.FilterString, StringComparison.OrdinalIgnoreCase) >= 0;

		public MultipleResult<UserGroupMini> GetUserGroupsFast(string sessionToken, WcfQueryDetails queryDetails, bool isEveryoneGrouprequired)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var all = _groups.Values.Where(x => (isEveryoneGrouprequired || !x.IsAll) && Matches(x.Name, queryDetails)).OrderBy(x => x.Id).ToArray();
				return new MultipleResult<UserGroupMini>
				{
					Entries = Page(all, queryDetails).Select(x => new UserGroupMini
					{
						Id = x.Id, Name = x.Name, Description = x.Description, IsAll = x.IsAll, DistributionChannelId = x.DistributionChannelId, DealerId = x.DealerId,
						MembersCount = x.IsAll ? _users.Count : x.Members.Count
					}).ToArray(),
					TotalCount = all.Length
				};
			}
		}

		public int GetUserGroupIdByName(string groupName, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _groups.Values.FirstOrDefault(x => string.Equals(x.Name, groupName, StringComparison.OrdinalIgnoreCase))?.Id ?? 0;
		}

		public int AddUserGroup(UserGroupDto group, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var added = new UserGroup { Id = _groups.Keys.Max() + 1 };
				Store(added, group);
				_groups.Add(added.Id, added);
				return added.Id;
			}
		}

		/// <summary>
		/// The members removed lose their member subscriptions of the group (see
		/// ReleaseMemberSubscriptions); those added get the group's (see GrantMemberSubscriptions).
		/// </summary>
		public void ModifyUserGroup(UserGroupDto group, string sessionToken)
		{
			var caller = SessionUser(sessionToken);
			lock (_lock)
			{
				if (!_groups.TryGetValue(group.Id, out var stored)) throw new KeyNotFoundException("No user group " + group.Id);
				var removed = stored.Members.Except(group.Members ?? new List<int>()).ToList();
				Store(stored, group);
				foreach (var edited in group.GroupSubscriptions ?? new List<UserGroupSubscriptionDto>())
				{
					var subscription = _groupSubscriptions.FirstOrDefault(x => x.GroupSubscriptionId == edited.GroupSubscriptionId);
					if (subscription == null) continue;
					subscription.Status = edited.Status;
					subscription.StartDate = edited.StartDate;
				}
				ReleaseMemberSubscriptions(_subscriptions.Where(x => x.UserGroupId == group.Id && removed.Contains(x.UserId)), group.Id);
				foreach (var subscription in _groupSubscriptions.Where(x => x.UserGroupId == group.Id)) GrantMemberSubscriptions(subscription, caller.UserName);
			}
		}

		private static void Store(UserGroup stored, UserGroupDto group)
		{
			stored.Name = group.Name;
			stored.Description = group.Description;
			stored.ShowGroupInLiveView = group.ShowGroupInLiveView;
			stored.Members = group.Members?.ToList() ?? new List<int>();
			stored.DistributionChannelId = group.DistributionChannelId;
			stored.DealerId = group.DealerId;
		}

		public UserGroup GetUserGroupById(int groupId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (!_groups.TryGetValue(groupId, out var group)) return null;
				return new UserGroup
				{
					Id = group.Id, Name = group.Name, Description = group.Description, ShowGroupInLiveView = group.ShowGroupInLiveView, IsAll = group.IsAll,
					Members = group.IsAll ? _users.Keys.ToList() : group.Members.ToList(), DistributionChannelId = group.DistributionChannelId, DealerId = group.DealerId
				};
			}
		}

		public UserGroup GetUserGroupByIdWithGroupSubscriptions(int groupId, string sessionToken)
		{
			var group = GetUserGroupById(groupId, sessionToken);
			if (group != null)
				lock (_lock) group.GroupSubscriptions = _groupSubscriptions.Where(x => x.UserGroupId == groupId).Select(GroupSubscriptionView).ToList();
			return group;
		}

		/// <summary>
		/// A group that still holds group subscriptions is not deleted.
		/// </summary>
		public void DeleteUserGroup(int groupId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (_groupSubscriptions.Any(x => x.UserGroupId == groupId))
					throw new SbcFaultException("The user group holds subscriptions", UserGroup.CannotDeleteSubExists);
				_groups.Remove(groupId);
			}
		}

		public string GetSubscriptionId(string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return "S" + (_nextSubscriptionNumber++).ToString("D6");
		}

		/// <summary>
		/// A group holds at most one group subscription per package.
		/// </summary>
		public bool AddGroupSubscription(string sessionToken, GroupSubscriptionAddDto groupSubscription)
		{
			var caller = SessionUser(sessionToken);
			lock (_lock)
			{
				if (!_groups.ContainsKey(groupSubscription.UserGroupId) ||
					_groupSubscriptions.Any(x => x.UserGroupId == groupSubscription.UserGroupId && x.ServicePackageId == groupSubscription.ServicePackageId))
					return false;
				var added = new GroupSubscriptionViewDto
				{
					GroupSubscriptionId = groupSubscription.GroupSubscriptionId, UserGroupId = groupSubscription.UserGroupId, ServicePackageId = groupSubscription.ServicePackageId,
					Status = groupSubscription.Status, StartDate = groupSubscription.StartDate, CreatedDate = DateTime.Now, CreatedByUserId = groupSubscription.ActionByUserId
				};
				_groupSubscriptions.Add(added);
				GrantMemberSubscriptions(added, caller.UserName);
				return true;
			}
		}

		public IList<GroupSubscriptionViewDto> GetAllGroupSubscriptions(string sessionToken, WcfQueryDetails queryDetails)
		{
			SessionUser(sessionToken);
			lock (_lock) return Page(GroupSubscriptionViews(queryDetails), queryDetails).ToList();
		}

		public int GetGroupSubscriptionsCount(string sessionToken, WcfQueryDetails queryDetails)
		{
			SessionUser(sessionToken);
			lock (_lock) return GroupSubscriptionViews(queryDetails).Count();
		}

		private IEnumerable<GroupSubscriptionViewDto> GroupSubscriptionViews(WcfQueryDetails queryDetails) =>
			_groupSubscriptions.Select(GroupSubscriptionView).Where(x => Matches(x.UserGroupName + " " + x.ServicePackageName, queryDetails));

		public GroupSubscriptionViewDto GetGroupSubscriptionByUserGroupIdAndPackageId(string sessionToken, int userGroupId, int servicePackageId)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var found = _groupSubscriptions.FirstOrDefault(x => x.UserGroupId == userGroupId && x.ServicePackageId == servicePackageId);
				return found == null ? null : GroupSubscriptionView(found);
			}
		}

		/// <summary>
		/// The subscription is found under its group before the edit (ExistingUserGroupId, or the
		/// posted group when that is 0) and may move to another group that doesn't hold the package;
		/// then the old group's members lose their member subscriptions of it.
		/// </summary>
		public bool UpdateGroupSubscription(string sessionToken, GroupSubscriptionEditDto groupSubscription)
		{
			var caller = SessionUser(sessionToken);
			lock (_lock)
			{
				var groupId = groupSubscription.ExistingUserGroupId != 0 ? groupSubscription.ExistingUserGroupId : groupSubscription.UserGroupId;
				var found = _groupSubscriptions.FirstOrDefault(x => x.UserGroupId == groupId && x.ServicePackageId == groupSubscription.ServicePackageId);
				if (found == null || !_groups.ContainsKey(groupSubscription.UserGroupId) || (groupSubscription.UserGroupId != groupId &&
					_groupSubscriptions.Any(x => x.UserGroupId == groupSubscription.UserGroupId && x.ServicePackageId == groupSubscription.ServicePackageId)))
					return false;
				found.UserGroupId = groupSubscription.UserGroupId;
				found.Status = groupSubscription.Status;
				found.StartDate = groupSubscription.StartDate;
				if (groupId != found.UserGroupId)
					ReleaseMemberSubscriptions(_subscriptions.Where(x => x.UserGroupId == groupId && x.ServicePackageId == found.ServicePackageId), groupId);
				GrantMemberSubscriptions(found, caller.UserName);
				return true;
			}
		}

		/// <summary>
		/// Its member subscriptions are deleted with it.
		/// </summary>
		public bool DeleteGroupSubscription(string subscriptionId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				foreach (var deleted in _groupSubscriptions.Where(x => x.GroupSubscriptionId == subscriptionId))
					_subscriptions.RemoveAll(x => x.UserGroupId == deleted.UserGroupId && x.ServicePackageId == deleted.ServicePackageId);
				return _groupSubscriptions.RemoveAll(x => x.GroupSubscriptionId == subscriptionId) > 0;
			}
		}

		/// <summary>
		/// A copy with the names of its group, package and creator filled in.
		/// </summary>
		private GroupSubscriptionViewDto GroupSubscriptionView(GroupSubscriptionViewDto x)
		{
			var package = _packages.FirstOrDefault(p => p.Id == x.ServicePackageId);
			return new GroupSubscriptionViewDto
			{
				GroupSubscriptionId = x.GroupSubscriptionId, UserGroupId = x.UserGroupId, ServicePackageId = x.ServicePackageId, Status = x.Status, StartDate = x.StartDate,
				CreatedDate = x.CreatedDate, CreatedByUserId = x.CreatedByUserId, UserGroupName = _groups.TryGetValue(x.UserGroupId, out var g) ? g.Name : null,
				ServicePackageName = package?.Name, ArticleNumber = package?.ArticleNumber, Lifetime = package?.Lifetime ?? default,
				CreatedByUser = _users.TryGetValue(x.CreatedByUserId, out var u) ? u.UserName : null
			};
		}
	}
}
