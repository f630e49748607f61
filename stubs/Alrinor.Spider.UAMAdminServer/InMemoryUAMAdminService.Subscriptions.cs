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
