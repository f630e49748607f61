// Stands in for the Spider server's UAM admin service: individual subscriptions, from the same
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
		private readonly List<SubscriptionViewDto> _subscriptions = new List<SubscriptionViewDto>();

		/// <summary>
		/// A subscription id is used once; an active one that names no start starts now. An expiry
		/// of DateTime.MinValue is the frontend's empty field (as its edit marks it): no expiry.
		/// </summary>
		public bool AddSubscriptions(string sessionToken, SubscriptionCreateDto subscription)
		{
			var creator = SessionUser(sessionToken);
			lock (_lock)
			{
				if (_subscriptions.Any(x => x.SubscriptionId == subscription.SubscriptionId))
					throw new SbcFaultException("The subscription id is used already", "SubscriptionIdMustBeUnique");
				_subscriptions.Add(new SubscriptionViewDto
				{
					SubscriptionId = subscription.SubscriptionId, UserId = subscription.UserId, ServicePackageId = subscription.ServicePackageId, Status = subscription.Status,
					StartDate = subscription.StartDate ?? (subscription.Status == SubscriptionStatus.Active ? DateTime.Now : (DateTime?)null), ExpiryDate = subscription.ExpiryDate == DateTime.MinValue ? null : subscription.ExpiryDate, RegionsIds = subscription.RegionsIds ?? new int[0],
					UserGroupId = subscription.UserGroupId ?? 0, CreatedDate = DateTime.Now, CreatedByUser = creator.UserName
				});
				return true;
			}
		}

		public IList<SubscriptionIndexDto> GetSubscriptionsFast(string sessionToken, WcfQueryDetails queryDetails, int daysToExpire = 0, int daysToRenewal = 0)
		{
			SessionUser(sessionToken);
			lock (_lock)
				return Page(SubscriptionViews(queryDetails), queryDetails).Select(x => new SubscriptionIndexDto
				{
					SubscriptionId = x.SubscriptionId, UserId = x.UserId, ServicePackageId = x.ServicePackageId, Status = x.Status, StartDate = x.StartDate, ExpiryDate = x.ExpiryDate,
					RegionsIds = x.RegionsIds, ServicePackageName = x.ServicePackageName, ArticleNumber = x.ArticleNumber, UserName = x.UserName, CompanyName = x.CompanyName,
					CreatedByUser = x.CreatedByUser, CreationDate = x.CreatedDate
				}).ToList();
		}

		public int GetSubscriptionsCount(string sessionToken, WcfQueryDetails queryDetails, int daysToExpire = 0, int daysToRenewal = 0)
		{
			SessionUser(sessionToken);
			lock (_lock) return SubscriptionViews(queryDetails).Count();
		}

		private IEnumerable<SubscriptionViewDto> SubscriptionViews(WcfQueryDetails queryDetails) =>
			_subscriptions.Select(SubscriptionView).Where(x => Matches(x.SubscriptionId + " " + x.UserName + " " + x.ServicePackageName, queryDetails));

		public SubscriptionViewDto GetSubscriptionByUserIdAndPackageId(string sessionToken, int userId, int servicePackageId)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var found = _subscriptions.FirstOrDefault(x => x.UserId == userId && x.ServicePackageId == servicePackageId);
				return found == null ? null : SubscriptionView(found);
			}
		}

		public IList<SubscriptionViewDto> GetAllSubscriptionsByUser(string sessionToken, int userId)
		{
			SessionUser(sessionToken);
			lock (_lock) return _subscriptions.Where(x => x.UserId == userId).Select(SubscriptionView).ToList();
		}

		/// <summary>
		/// The subscription of the user before the edit (existingUserId, or the posted user when
		/// that is 0) for the package takes the posted user, status, dates and regions.
		/// </summary>
		public bool UpdateSubscriptions(string sessionToken, SubscriptionEditDto subscription, int existingUserId, bool isRenew)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var userId = existingUserId != 0 ? existingUserId : subscription.UserId;
				var found = _subscriptions.FirstOrDefault(x => x.UserId == userId && x.ServicePackageId == subscription.ServicePackageId);
				if (found == null || !_users.ContainsKey(subscription.UserId)) return false;
				found.UserId = subscription.UserId;
				found.Status = subscription.Status;
				found.StartDate = subscription.StartDate;
				found.ExpiryDate = subscription.ExpiryDate;
				found.RegionsIds = subscription.RegionsIds ?? new int[0];
				return true;
			}
		}

		public SubscriptionOverviewDto GetSubscriptionByOrderNumber(string orderNumber, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return GetSubscriptionOverview(orderNumber);
		}

		public SubscriptionViewDto GetSubscriptionViewByOrderNumber(string orderNumber, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var found = _subscriptions.FirstOrDefault(x => x.SubscriptionId == orderNumber);
				return found == null ? null : SubscriptionView(found);
			}
		}

		private SubscriptionOverviewDto GetSubscriptionOverview(string orderNumber)
		{
			var found = _subscriptions.FirstOrDefault(x => x.SubscriptionId == orderNumber);
			if (found == null) throw new SbcFaultException("No subscription " + orderNumber, "SubscriptionNotFound");
			var x = SubscriptionView(found);
			return new SubscriptionOverviewDto
			{
				SubscriptionId = x.SubscriptionId, UserId = x.UserId, ServicePackageId = x.ServicePackageId, Status = x.Status, StartDate = x.StartDate, ExpiryDate = x.ExpiryDate,
				RegionsIds = x.RegionsIds, ServicePackageName = x.ServicePackageName, ArticleNumber = x.ArticleNumber, UserName = x.UserName, FirstName = x.FirstName,
				LastName = x.LastName, CompanyName = x.CompanyName, CreatedByUser = x.CreatedByUser, CreatedDate = x.CreatedDate, UserGroupId = x.UserGroupId
			};
		}

		public bool DeleteIndividualSubscription(int servicePackageId, int userId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _subscriptions.RemoveAll(x => x.UserId == userId && x.ServicePackageId == servicePackageId) > 0;
		}

		/// <summary>
		/// Ends the subscription now.
		/// </summary>
		public bool ExpireIndividualSubscription(int servicePackageId, int userId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var found = _subscriptions.FirstOrDefault(x => x.UserId == userId && x.ServicePackageId == servicePackageId);
				if (found == null) return false;
				found.Status = SubscriptionStatus.Terminated;
				found.ExpiryDate = DateTime.Now;
				return true;
			}
		}

		/// <summary>
		/// All individual subscriptions of the user; false when it holds none.
		/// </summary>
		public bool DeleteUserSubscriptions(int userId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _subscriptions.RemoveAll(x => x.UserId == userId) > 0;
		}

		/// <summary>
		/// Hands the subscription to the new owner (the caller when the request names none; a
		/// customer claims only for itself), who must not hold the package already. When asked, the
		/// old owner is deleted once it holds no subscription (a customer only, never an
		/// administrator).
		/// </summary>
		public SubscriptionClaimResult ClaimSubscription(SubscriptionClaimRequest claimRequest, string sessionToken)
		{
			var caller = SessionUser(sessionToken);
			lock (_lock)
			{
				var found = _subscriptions.FirstOrDefault(x => x.SubscriptionId == claimRequest.SubscriptionId);
				var ownerId = claimRequest.NewSubscriptionOwnerUserId == 0 ? caller.Id : claimRequest.NewSubscriptionOwnerUserId;
				var conflicting = _subscriptions.FirstOrDefault(x => x.UserId == ownerId && x.ServicePackageId == found?.ServicePackageId);
				var refused = found == null ? SubscriptionClaimResultCode.SubscriptionNotFound
					: !_users.ContainsKey(ownerId) ? SubscriptionClaimResultCode.UserNotFound
					: caller.Privileges == UserPrivileges.User && ownerId != caller.Id ? SubscriptionClaimResultCode.CallerNotAuthorized
					: found.UserId == ownerId ? SubscriptionClaimResultCode.AlreadyClaimedByCurrentUser
					: conflicting != null ? SubscriptionClaimResultCode.DuplicateArticle : (SubscriptionClaimResultCode?)null;
				if (refused != null) return new SubscriptionClaimResult { ResultCode = refused.Value, ConflictingSubscriptionId = refused == SubscriptionClaimResultCode.DuplicateArticle ? conflicting.SubscriptionId : null };
				var oldOwnerId = found.UserId;
				found.UserId = ownerId;
				var deleteOldOwner = claimRequest.TryDeleteOldOwner && _users.TryGetValue(oldOwnerId, out var oldOwner) && oldOwner.Privileges == UserPrivileges.User
					&& !_subscriptions.Any(x => x.UserId == oldOwnerId);
				if (deleteOldOwner) DeleteUser(oldOwnerId, sessionToken);
				return new SubscriptionClaimResult { ResultCode = SubscriptionClaimResultCode.Successful, OldOwnerWasDeleted = deleteOldOwner };
			}
		}

		/// <summary>
		/// The users with an active subscription, with only inactive ones or with none, as the
		/// filter's keyword asks (else the users whose name holds the filter), active users only
		/// when the query's extra values ask so; in id order, one page as asked, handed out as
		/// copies as GetUser does.
		/// </summary>
		public MultipleResult<WcfUser> GetUsersBySubscriptions(string sessionToken, WcfQueryDetails queryDetails)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var onlyActive = queryDetails?.ExtraBag != null && queryDetails.ExtraBag.TryGetValue("OnlyActiveUsers", out var only) && Convert.ToBoolean(only);
				var all = _users.Values.Where(u => !onlyActive || u.Status == UserStatus.Active).Where(u =>
				{
					var statuses = _subscriptions.Where(s => s.UserId == u.Id).Select(s => s.Status).ToList();
					switch (queryDetails?.FilterString)
					{
						case "Users_With_Active_Subscriptions": return statuses.Contains(SubscriptionStatus.Active);
						case "Users_With_Inactive_Subscriptions": return statuses.Count > 0 && !statuses.Contains(SubscriptionStatus.Active);
						case "Users_With_No_Subscriptions": return statuses.Count == 0;
						default: return Matches(u.UserName, queryDetails);
					}
				}).OrderBy(u => u.Id).ToArray();
				return new MultipleResult<WcfUser> { Entries = Page(all, queryDetails).Select(Copy).ToArray(), TotalCount = all.Length };
			}
		}

		/// <summary>
		/// The users allowed more simultaneous connections than they hold active subscriptions, in
		/// id order, one page as asked. No web licence is reported, so no allowed count applies.
		/// </summary>
		public OverConsumptionResult GetUsersOverConsumption(string sessionToken, WcfQueryDetails queryDetails)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var all = _users.Values.Select(u => (User: u, Active: ActiveSubscriptionsCount(u.Id))).Where(x => x.Active > 0 && x.User.MaxSimultaneousAccess > x.Active)
					.Where(x => Matches(x.User.UserName, queryDetails)).OrderBy(x => x.User.Id).ToArray();
				return new OverConsumptionResult
				{
					Users = Page(all, queryDetails).Select(x => new OverConsumptionResultUser
					{
						Id = x.User.Id, UserName = x.User.UserName, FirstName = x.User.FirstName, LastName = x.User.LastName, RegistrationDate = x.User.RegistrationDate,
						Company = x.User.Company, DealerName = x.User.DealerName, DistributionChannelName = x.User.DistributionChannelName, Privileges = x.User.Privileges,
						SubsCount = x.Active, MaxSimultaneousAccess = x.User.MaxSimultaneousAccess
					}).ToList(),
					TotalCount = all.Length, ActiveSubscriptionsCount = _subscriptions.Count(s => s.Status == SubscriptionStatus.Active)
				};
			}
		}

		/// <summary>
		/// Each user's simultaneous connections are brought down to its active subscriptions (at
		/// least one). The store keeps no other consumption figure, so resetMaxConnOnly changes
		/// nothing more.
		/// </summary>
		public void ResolveOverconsumptionUsers(int[] users, bool resetMaxConnOnly, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
				foreach (var id in users ?? new int[0])
				{
					if (!_users.TryGetValue(id, out var user)) continue;
					var edited = Copy(user);
					edited.MaxSimultaneousAccess = Math.Max(1, ActiveSubscriptionsCount(id));
					ModifyUser(edited, null, null, sessionToken);
				}
		}

		private int ActiveSubscriptionsCount(int userId) => _subscriptions.Count(s => s.UserId == userId && s.Status == SubscriptionStatus.Active);

		/// <summary>
		/// A copy with the names of its user and package filled in.
		/// </summary>
		private SubscriptionViewDto SubscriptionView(SubscriptionViewDto x)
		{
			var package = _packages.FirstOrDefault(p => p.Id == x.ServicePackageId);
			_users.TryGetValue(x.UserId, out var user);
			return new SubscriptionViewDto
			{
				SubscriptionId = x.SubscriptionId, UserId = x.UserId, ServicePackageId = x.ServicePackageId, Status = x.Status, StartDate = x.StartDate, ExpiryDate = x.ExpiryDate,
				RegionsIds = x.RegionsIds, UserGroupId = x.UserGroupId, CreatedDate = x.CreatedDate, CreatedByUser = x.CreatedByUser, ServicePackageName = package?.Name,
				MarkForAutoRenewal = x.MarkForAutoRenewal, ExpectedRenewalDate = x.ExpectedRenewalDate,
				ArticleNumber = package?.ArticleNumber, UserName = user?.UserName, FirstName = user?.FirstName, LastName = user?.LastName, CompanyName = user?.Company
			};
		}
	}
}
