// Stands in for the Spider server's UAM admin service: the reference-station sites of the GNSS
// network, which the host sets up (AddSite), in the same in-memory store (see
// InMemoryUAMAdminService.cs). No station is reached: the state is what the host stored. Clusters
// and mobile devices are what the network's servers and the mobile apps report, and none reports
// here: the store holds none.
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private readonly List<Site> _sites = new List<Site>();

		/// <summary>
		/// The store numbers the site, and that number is also its unique id, which the site map's
		/// markers carry.
		/// </summary>
		public Site AddSite(Site site)
		{
			lock (_lock)
			{
				site.Id = _sites.Count + 1;
				site.SiteUniqueId = new SiteUniqueId { SiteId = site.Id };
				if (site.LastUpdate == default) site.LastUpdate = DateTime.Now;
				_sites.Add(site);
				return site;
			}
		}

		/// <summary>
		/// Hidden sites are left out.
		/// </summary>
		public IList<Site> GetAllSitesForLoginPage()
		{
			lock (_lock) return _sites.Where(x => !x.HideFromUserInterface).ToList();
		}

		public IList<Site> GetAllSites(WcfQueryDetails queryDetails, string sessionToken)
		{
			var seesHidden = SeesHiddenSites(SessionUser(sessionToken));
			lock (_lock) return Page(_sites.Where(x => (seesHidden || !x.HideFromUserInterface) && Matches(x.SiteCode + " " + x.SiteServerName, queryDetails)).ToArray(), queryDetails).ToList();
		}

		/// <summary>
		/// Hidden sites are seen by the roles that hide them only.
		/// </summary>
		private static bool SeesHiddenSites(WcfUser user) => new[] { UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer, UserPrivileges.Operator }.Contains(user.Privileges);

		/// <summary>
		/// The sites changed since ifModifiedSince, and each of the caller's sites that is gone (or
		/// hidden from it) as deleted.
		/// </summary>
		public IList<ModifiedSite> GetModifiedSites(DateTime ifModifiedSince, int[] existingSites, string sessionToken)
		{
			var seesHidden = SeesHiddenSites(SessionUser(sessionToken));
			lock (_lock)
			{
				var visible = _sites.Where(x => seesHidden || !x.HideFromUserInterface).ToList();
				var changed = visible.Where(x => x.LastUpdate >= ifModifiedSince).Select(x =>
				{
					var modified = new ModifiedSite { ModifyType = SiteModifyType.AddedOrModified };
					foreach (var property in typeof(Site).GetProperties().Where(p => p.CanWrite)) property.SetValue(modified, property.GetValue(x));
					return modified;
				});
				var deleted = (existingSites ?? new int[0]).Where(id => visible.All(x => x.Id != id))
					.Select(id => new ModifiedSite { Id = id, ModifyType = SiteModifyType.Deleted, LastUpdate = DateTime.Now });
				return changed.Concat(deleted).ToList();
			}
		}

		/// <summary>
		/// A site hidden or shown again counts as modified; ids that name no site are passed over, and
		/// the same id twice is refused before any change.
		/// </summary>
		public bool UpdateSiteHideFromUserInterface(string sessionToken, IList<SiteEditUIDto> sitesToUpdate)
		{
			SessionUser(sessionToken);
			var hidden = sitesToUpdate.ToDictionary(x => x.Id, x => x.HideFromUserInterface);
			lock (_lock)
				foreach (var site in _sites.Where(x => hidden.ContainsKey(x.Id) && x.HideFromUserInterface != hidden[x.Id]))
				{
					site.HideFromUserInterface = hidden[site.Id];
					site.LastUpdate = DateTime.Now;
				}
			return true;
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
