// Stands in for the Spider server's UAM admin service: the lookups that the administration pages
// make over the same in-memory store (see InMemoryUAMAdminService.cs): users by their
// subscriptions, the packages and users that subscriptions join, a product by name and server.
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		/// <summary>
		/// The users (but the master administrators, as the dashboard counts them) with an active
		/// subscription, with only inactive ones or with none, as the filter string names it (any
		/// other filter string matches the user name), in id order, one page as asked.
		/// </summary>
		public MultipleResult<WcfUser> GetUsersBySubscriptions(string sessionToken, WcfQueryDetails queryDetails)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var all = CountedUsers().Where(u =>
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
				return new MultipleResult<WcfUser> { Entries = Page(all, queryDetails).ToArray(), TotalCount = all.Length };
			}
		}

		/// <summary>
		/// The packages that the user holds an individual subscription of.
		/// </summary>
		public IList<int> GetServicePackageIdsByUserId(int userid, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _subscriptions.Where(x => x.UserId == userid).Select(x => x.ServicePackageId).Distinct().ToList();
		}

		/// <summary>
		/// The users that hold an individual subscription of the package.
		/// </summary>
		public IList<int> GetUserIdsByServicePackageId(int servicePackageId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _subscriptions.Where(x => x.ServicePackageId == servicePackageId).Select(x => x.UserId).Distinct().ToList();
		}

		public int? GetProductIdByNameAndHostname(string sessionToken, string productName, string networkServer)
		{
			SessionUser(sessionToken);
			lock (_lock)
				return _products.FirstOrDefault(x => string.Equals(x.ProductName, productName, StringComparison.OrdinalIgnoreCase)
					&& string.Equals(x.HostName, networkServer, StringComparison.OrdinalIgnoreCase))?.Id;
		}
	}
}
