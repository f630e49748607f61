// Stands in for the Spider server's UAM admin service: member subscriptions, the individual
// subscriptions that an active group subscription gives each member of its group (they carry the
// group's id), and the deletion of all of a user's subscriptions, from the same in-memory store
// (see InMemoryUAMAdminService.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		/// <summary>
		/// The members of the group that hold no subscription to the package.
		/// </summary>
		private IEnumerable<int> MembersWithout(UserGroup group, int servicePackageId) =>
			(group.IsAll ? _users.Keys.ToList() : group.Members).Where(u => !_subscriptions.Any(x => x.UserId == u && x.ServicePackageId == servicePackageId)).ToList();

		/// <summary>
		/// While the group subscription is active, each member without a subscription to its
		/// package gets an active one from the group subscription's start (or now) for the package's
		/// lifetime.
		/// </summary>
		private void GrantMemberSubscriptions(GroupSubscriptionViewDto groupSubscription, string createdBy)
		{
			if (groupSubscription.Status != GroupSubscriptionStatus.Active || !_groups.TryGetValue(groupSubscription.UserGroupId, out var group)) return;
			var package = _packages.FirstOrDefault(x => x.Id == groupSubscription.ServicePackageId);
			var start = groupSubscription.StartDate ?? DateTime.Now;
			foreach (var userId in MembersWithout(group, groupSubscription.ServicePackageId))
				_subscriptions.Add(new SubscriptionViewDto
				{
					SubscriptionId = "S" + (_nextSubscriptionNumber++).ToString("D6"), UserId = userId, ServicePackageId = groupSubscription.ServicePackageId,
					Status = SubscriptionStatus.Active, StartDate = start, ExpiryDate = package == null ? (DateTime?)null
						: BusinessCenter.Core.Model.ServicePackageLifetimeConverter.CalculateExpiryDate(start, (BusinessCenter.Core.Model.ServicePackageLifetime)(int)package.Lifetime),
					RegionsIds = new int[0], UserGroupId = group.Id, CreatedDate = DateTime.Now, CreatedByUser = createdBy
				});
		}

		/// <summary>
		/// Member subscriptions that leave their group move to another group (not Everyone) whose
		/// active group subscription of the package lists the user, as the group page shows them;
		/// the others are deleted.
		/// </summary>
		private void ReleaseMemberSubscriptions(IEnumerable<SubscriptionViewDto> memberSubscriptions, int groupId)
		{
			foreach (var released in memberSubscriptions.ToList())
			{
				var target = _groupSubscriptions.FirstOrDefault(x => x.UserGroupId != groupId && x.ServicePackageId == released.ServicePackageId &&
					x.Status == GroupSubscriptionStatus.Active && _groups.TryGetValue(x.UserGroupId, out var other) && !other.IsAll && other.Members.Contains(released.UserId));
				if (target != null) released.UserGroupId = target.UserGroupId;
				else _subscriptions.Remove(released);
			}
		}

		private IEnumerable<SubscriptionOverviewDto> MemberSubscriptions(int userGroupId, Func<SubscriptionViewDto, bool> predicate) =>
			_subscriptions.Where(x => x.UserGroupId == userGroupId && _groups.ContainsKey(userGroupId) && predicate(x)).Select(x => GetSubscriptionOverview(x.SubscriptionId));

		private IEnumerable<SubscriptionOverviewDto> MemberSubscriptions(WcfQueryDetails queryDetails, int userGroupId, int packageId) =>
			MemberSubscriptions(userGroupId, x => x.ServicePackageId == packageId).Where(x => Matches(x.SubscriptionId + " " + x.UserName + " " + x.CompanyName, queryDetails));

		/// <summary>
		/// The member subscriptions of the group to the package whose id, user or company holds the
		/// filter string, one page as asked.
		/// </summary>
		public IList<SubscriptionOverviewDto> GetMemberSubscriptions(string sessionToken, WcfQueryDetails queryDetails, int userGroupId, int packageId)
		{
			SessionUser(sessionToken);
			lock (_lock) return Page(MemberSubscriptions(queryDetails, userGroupId, packageId), queryDetails).ToList();
		}

		public int GetMemberSubscriptionsCount(string sessionToken, WcfQueryDetails queryDetails, int userGroupId, int packageId)
		{
			SessionUser(sessionToken);
			lock (_lock) return MemberSubscriptions(queryDetails, userGroupId, packageId).Count();
		}

		public IList<SubscriptionOverviewDto> GetSubscriptionsByGroupIdAndUserIds(int userGroupId, IList<int> userIds, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return MemberSubscriptions(userGroupId, x => userIds.Contains(x.UserId)).ToList();
		}

		/// <summary>
		/// The member subscriptions a group subscription of the package would give the group.
		/// </summary>
		public int EstimatedNewMemberSubscriptions(string sessionToken, int groupId, int servicePackageId)
		{
			SessionUser(sessionToken);
			lock (_lock) return _groups.TryGetValue(groupId, out var group) ? MembersWithout(group, servicePackageId).Count() : 0;
		}

		/// <summary>
		/// The packages of the group's group subscriptions.
		/// </summary>
		public IList<int> GetPackageIdsByGroupId(string sessionToken, int groupId)
		{
			SessionUser(sessionToken);
			lock (_lock) return _groupSubscriptions.Where(x => x.UserGroupId == groupId).Select(x => x.ServicePackageId).Distinct().ToList();
		}

		/// <summary>
		/// The groups holding a group subscription of the package.
		/// </summary>
		public IList<int> GetGroupIdsByPackageId(string sessionToken, int servicePackageId)
		{
			SessionUser(sessionToken);
			lock (_lock) return _groupSubscriptions.Where(x => x.ServicePackageId == servicePackageId).Select(x => x.UserGroupId).Distinct().ToList();
		}
	}
}
