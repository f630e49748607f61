// Stands in for the Spider server's UAM admin service: the shop (published packages, orders) and
// renewal requests, in the same in-memory store (see InMemoryUAMAdminService.cs). No payment or
// billing service is reached: an order is a subscription that starts now.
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
		/// Active and published packages of the channel (a package with no channels is sold by all),
		/// marked where the caller holds a subscription to them.
		/// </summary>
		public IList<PublishedServicePackageDto> GetPublishedServicePackagesToShopForDC(string sessionToken, int? distributionChannelId, string language)
		{
			var caller = SessionUser(sessionToken);
			lock (_lock)
				return _packages.Where(x => x.Status == ServicePackageStatus.ActiveAndPublished &&
					(distributionChannelId == null || x.DistributionChannelIds == null || !x.DistributionChannelIds.Any() || x.DistributionChannelIds.Contains(distributionChannelId.Value)))
					.Select(x => new PublishedServicePackageDto
					{
						Id = x.Id, Name = x.Name, ArticleNumber = x.ArticleNumber, Lifetime = x.Lifetime, Description = x.Description, Pricing = x.Pricing, Picture = x.Picture,
						QuotaLimit = x.QuotaLimit, Quota = x.Quota, RestrictionType = x.RestrictionType, RegionsPerSubscription = x.RegionsPerSubscription,
						Subscribed = _subscriptions.Any(s => s.UserId == caller.Id && s.ServicePackageId == x.Id)
					}).ToList();
		}

		/// <summary>
		/// The shop of the sign-in page, for no one signed in: the active and published packages of
		/// every channel.
		/// </summary>
		public IList<PublishedServicePackageDto> GetPublishedServicePackagesToShop(string language)
		{
			lock (_lock)
				return _packages.Where(x => x.Status == ServicePackageStatus.ActiveAndPublished).Select(x => new PublishedServicePackageDto
				{
					Id = x.Id, Name = x.Name, ArticleNumber = x.ArticleNumber, Lifetime = x.Lifetime, Description = x.Description, Pricing = x.Pricing, Picture = x.Picture,
					QuotaLimit = x.QuotaLimit, Quota = x.Quota, RestrictionType = x.RestrictionType, RegionsPerSubscription = x.RegionsPerSubscription
				}).ToList();
		}

		/// <summary>
		/// One active subscription per package, from now for the package's lifetime; a package
		/// the user holds already, or one not published, is refused and nothing is created.
		/// </summary>
		public IList<SubscriptionViewDto> CreateSubscriptionsFromShop(string sessionToken, int[] servicePackageIds, int userId, Dictionary<int, int[]> assignedRegionIdsOfPackages)
		{
			var caller = SessionUser(sessionToken);
			lock (_lock)
			{
				if (!_users.ContainsKey(userId)) throw new SbcFaultException("No user " + userId, "UserNotFound");
				var packages = servicePackageIds.Select(id => _packages.FirstOrDefault(x => x.Id == id && x.Status == ServicePackageStatus.ActiveAndPublished)
					?? throw new SbcFaultException("The package " + id + " is not in the shop", "ServicePackageNotFound")).ToList();
				if (packages.Any(p => _subscriptions.Any(s => s.UserId == userId && s.ServicePackageId == p.Id)))
					throw new SbcFaultException("The user holds a subscription to the package already", "SubscriptionExists");
				var now = DateTime.Now;
				var created = packages.Select(p => new SubscriptionViewDto
				{
					SubscriptionId = Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant(), UserId = userId, ServicePackageId = p.Id, Status = SubscriptionStatus.Active,
					StartDate = now, ExpiryDate = BusinessCenter.Core.Model.ServicePackageLifetimeConverter.CalculateExpiryDate(now, (BusinessCenter.Core.Model.ServicePackageLifetime)(int)p.Lifetime),
					RegionsIds = assignedRegionIdsOfPackages != null && assignedRegionIdsOfPackages.TryGetValue(p.Id, out var regions) ? regions : new int[0],
					CreatedDate = now, CreatedByUser = caller.UserName
				}).ToList();
				_subscriptions.AddRange(created);
				return created.Select(SubscriptionView).ToList();
			}
		}

		/// <summary>
		/// Marks the caller's own subscription for renewal when it expires (or now, once expired).
		/// </summary>
		public void RenewSubscriptionByUser(string subscriptionId, string sessionToken)
		{
			var caller = SessionUser(sessionToken);
			lock (_lock)
			{
				var found = _subscriptions.FirstOrDefault(x => x.SubscriptionId == subscriptionId && x.UserId == caller.Id)
					?? throw new SbcFaultException("No subscription " + subscriptionId + " of the user", "SubscriptionNotFound");
				found.MarkForAutoRenewal = true;
				found.ExpectedRenewalDate = found.ExpiryDate > DateTime.Now ? found.ExpiryDate : DateTime.Now;
			}
		}

		public SbcLoginResult GetSbcUserBySessionToken(string sessionToken)
		{
			var user = UserOf(sessionToken);
			return user == null ? null : new SbcLoginResult
			{
				UserId = user.Id, CredentialId = user.CredentialId, UserName = user.UserName, UserDisplayName = user.UserName, Privileges = user.Privileges,
				SessionToken = sessionToken, DistributionChannelId = user.DistributionChannelId
			};
		}
	}
}
