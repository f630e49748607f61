// Stands in for the Spider server's UAM admin service: the pages of the mobile web site, in their
// sort order, from the same in-memory store (see InMemoryUAMAdminService.cs). The store has no
// predefined pages.
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private readonly List<MobileSiteItem> _mobileSites = new List<MobileSiteItem>();

		/// <summary>
		/// The pages in sort order, or the one that the query's extra values name.
		/// </summary>
		public MobileSites GetMobileWebSites(WcfQueryDetails queryDetails, string sessionToken)
		{
			SessionUser(sessionToken);
			var siteId = queryDetails?.ExtraBag != null && queryDetails.ExtraBag.TryGetValue("siteId", out var id) ? (int?)Convert.ToInt32(id) : null;
			lock (_lock)
			{
				var all = _mobileSites.Where(x => siteId == null || x.Info.Id == siteId).ToArray();
				return new MobileSites { Sites = Page(all, queryDetails).ToList(), TotalCount = all.Length };
			}
		}

		/// <summary>
		/// The pages as the mobile web site lists them, in sort order.
		/// </summary>
		public IList<MobileSiteInfo> MobileGetSites(string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _mobileSites.Select(x => Copy(x.Info)).ToList();
		}

		public IList<MobileSiteModel> GetPredefinedMobileWebSites(string sessionToken)
		{
			SessionUser(sessionToken);
			return new List<MobileSiteModel>();
		}

		/// <summary>
		/// No id adds a page at the end; labels are unique.
		/// </summary>
		public int SaveMobileWebSite(MobileSiteModel model, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (_mobileSites.Any(x => x.Info.Id != model.Id && string.Equals(x.Info.Label, model.Label, StringComparison.OrdinalIgnoreCase)))
					throw new SbcFaultException("The label is taken", MobileSiteModel.LabelAlreadyExistsException);
				var site = _mobileSites.FirstOrDefault(x => x.Info.Id == model.Id);
				if (site == null)
				{
					if (model.Id != null) throw new KeyNotFoundException("No mobile site " + model.Id);
					site = new MobileSiteItem { Info = new MobileSiteInfo { Id = _mobileSites.Count == 0 ? 1 : _mobileSites.Max(x => x.Info.Id) + 1 } };
					_mobileSites.Add(site);
				}
				site.Info.Label = model.Label;
				site.Info.Url = model.Url;
				site.Image = model.Image ?? site.Image;
				RenumberMobileSites();
				return site.Info.Id;
			}
		}

		public void DeleteMobileWebSite(int siteId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (_mobileSites.RemoveAll(x => x.Info.Id == siteId) == 0) throw new SbcFaultException("No mobile site " + siteId, "MobileSiteNotFound");
				RenumberMobileSites();
			}
		}

		/// <summary>
		/// Puts the page just below or above the target page.
		/// </summary>
		public bool MoveMobileWebSite(byte siteId, byte targetId, bool isBelowTarget, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var site = _mobileSites.FirstOrDefault(x => x.Info.Id == siteId);
				if (site == null || siteId == targetId || !_mobileSites.Any(x => x.Info.Id == targetId)) return false;
				_mobileSites.Remove(site);
				_mobileSites.Insert(_mobileSites.FindIndex(x => x.Info.Id == targetId) + (isBelowTarget ? 1 : 0), site);
				RenumberMobileSites();
				return true;
			}
		}

		private void RenumberMobileSites()
		{
			for (var i = 0; i < _mobileSites.Count; i++) _mobileSites[i].Info.SortId = (byte)(i + 1);
		}
	}
}
