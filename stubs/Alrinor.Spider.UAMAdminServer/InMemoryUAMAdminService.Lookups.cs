// Stands in for the Spider server's UAM admin service: the lookups that the administration pages
// make over the same in-memory store (see InMemoryUAMAdminService.cs): the packages and users
// that subscriptions join, a product by name and server.
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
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
