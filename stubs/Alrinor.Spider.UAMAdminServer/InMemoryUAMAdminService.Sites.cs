// Stands in for the Spider server's UAM admin service: the reference-station sites of the GNSS
// network, which the host sets up (AddSite), in the same in-memory store (see
// InMemoryUAMAdminService.cs). No station is reached: the state is what the host stored. Clusters
// and mobile devices are what the network's servers and the mobile apps report, and none reports
// here: the store holds none.
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private readonly List<Site> _sites = new List<Site>();

		public Site AddSite(Site site)
		{
			lock (_lock)
			{
				site.Id = _sites.Count + 1;
				_sites.Add(site);
				return site;
			}
		}

		public IList<Site> GetAllSitesForLoginPage()
		{
			lock (_lock) return _sites.ToList();
		}

		public IList<Site> GetAllSites(WcfQueryDetails queryDetails, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return Page(_sites.Where(x => Matches(x.SiteCode + " " + x.SiteServerName, queryDetails)).ToArray(), queryDetails).ToList();
		}

		public IList<Cluster> GetAllClusters(string sessionToken)
		{
			SessionUser(sessionToken);
			return new List<Cluster>();
		}

		public IList<Device> GetDevices(string sessionToken, WcfQueryDetails queryDetails, int? distributionChannelId, int filterByDeviceTypeId, int filterByMobileDeviceTypeId)
		{
			SessionUser(sessionToken);
			return new List<Device>();
		}

		public int GetDevicesCount(string sessionToken, WcfQueryDetails queryDetails, int? distributionChannelId, int filterByDeviceTypeId, int filterByMobileDeviceTypeId) =>
			GetDevices(sessionToken, queryDetails, distributionChannelId, filterByDeviceTypeId, filterByMobileDeviceTypeId).Count;
	}
}
