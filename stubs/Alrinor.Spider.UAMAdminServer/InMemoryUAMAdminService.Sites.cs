// Stands in for the Spider server's UAM admin service: the reference-station sites of the GNSS
// network, which the host sets up (AddSite), in the same in-memory store (see
// InMemoryUAMAdminService.cs). No station is reached: the state is what the host stored.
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
	}
}
