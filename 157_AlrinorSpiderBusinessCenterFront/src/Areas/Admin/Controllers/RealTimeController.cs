/*
 * Serves the admin real-time rover status page and stores each user's map layer choices.
 * ChangeLayerSettings packs the posted choices into comma-separated preference strings and saves
 * them through ApiRepository. BuildRoverStatusViewModel reads the stored strings back through
 * UnpackLayers. It then marks the matching regions, clusters and cells as selected in the view
 * model. Sites, regions and clusters are only loaded for the privilege levels that may see them.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{

	using System;
	using System.Globalization;
	using System.Linq;
	using System.Text;
	
	
	using Core.GlobalUtils;
	using Models;
	using Utils;
	
	using Microsoft.AspNetCore.Authorization;
	using Microsoft.AspNetCore.Mvc;
	
	using Http;
	using WCFInterfaces;

	using UserPrivilegesExtensions = WCFInterfaces.UserPrivilegesExtensions;

	/// <summary>
	/// Only these roles reach any action; the privilege checks in BuildRoverStatusViewModel narrow
	/// what each of them sees.
	/// </summary>
	[Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
	public sealed class RealTimeController : SbcAdminControllerBase
	{
		[HttpGet]
		
		public ActionResult Index()
		{
			// There is no separate index page; the status view is the entry point.
			return RedirectToAction("RoverStatus");
		}

		[HttpGet]
		
		public ActionResult RoverStatus()
		{
			return View("~/Views/RealTime/RoverStatus.cshtml", BuildRoverStatusViewModel());
		}

		[HttpPost]
		
		public ActionResult ChangeLayerSettings([FromBody] ChangeLayerSettingsViewModel model)
		{
			// The user is loaded first so that only the layer fields change and the rest of the
			// stored preferences are written back as they were.
			var user = ApiRepository.GetUser(CurrentUserId, SessionToken);
			user.Preferences.RealTimeLayers = PackLayers(model.Regions, model.MapTableView, model.SiteSelected, model.LogView);
			// Ids are sorted and written with invariant culture, so the same selection always
			// gives the same string, for example [7,3] gives "3,7"; a null list is stored as an
			// empty string.
			user.Preferences.RealTimeClusterLayers = (model.Clusters != null)
														? string.Join(",", model.Clusters.OrderBy(x => x).Select(r => r.ToString(CultureInfo.InvariantCulture)))
														: "";
			user.Preferences.RealTimeCellLayers = (model.Cells != null) ? string.Join(",", model.Cells.OrderBy(x => x).Select(r => r.ToString(CultureInfo.InvariantCulture))) : "";
			ApiRepository.UpdateUserPreferences(user.CredentialId, user.Preferences, SessionToken);
			// The client receives the packed layer string it just saved, not the cluster or cell
			// strings.
			return Json(user.Preferences.RealTimeLayers);
		}

		/// <summary>
		/// Fixed layout: siteSelected, view orientation, logView, then any sorted region ids, for
		/// example "True,Split,False,2,5". UnpackLayers reads by these positions, so the first
		/// three entries must stay in this order.
		/// </summary>
		private static string PackLayers(int[] regions, string mapTableView, bool siteSelected, bool logView)
		{
			var layersValues = new StringBuilder(siteSelected.ToString(CultureInfo.InvariantCulture));
			layersValues.Append(",");
			layersValues.Append(mapTableView != null 
				? mapTableView.ToString(CultureInfo.InvariantCulture) 
				: MapTableViewOrientation.Split.ToString());
			layersValues.Append(",");
			layersValues.Append(logView.ToString(CultureInfo.InvariantCulture));

			if (regions != null && regions.Any())
			{
				layersValues.Append(",");
				layersValues.Append(string.Join(",", regions.OrderBy(x => x).Select(r => r.ToString(CultureInfo.InvariantCulture))));
			}

			return layersValues.ToString();
		}

		/// <summary>
		/// Tuple order is siteSelected, orientation, regions, clusters, cells, logView;
		/// BuildRoverStatusViewModel reads the tuple by ItemN position.
		/// </summary>
		private static Tuple<bool, int, int[], int[], int[], bool> UnpackLayers(string realTimeLayers,
																				string realTimeClusterLayers,
																				string realTimeCellLayers)
		{
			int mapTableView = (int) MapTableViewOrientation.Split;
			bool siteSelected = true;
			bool logView = false;

			// With no stored layers, the region list holds a single 0.
			int[] regions = new int[1];
			if (!string.IsNullOrEmpty(realTimeLayers))
			{
				var layersValues = realTimeLayers.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
				if (layersValues.Any())
				{
					// An unparseable entry gives true; otherwise the parsed value is kept.
					siteSelected = !Boolean.TryParse(layersValues[0], out siteSelected) || siteSelected;
					if (layersValues.Length > 1)
					{
						// Only a numeric entry is accepted, so a stored enum name such as "Split"
						// falls back to Split.
						mapTableView = int.TryParse(layersValues[1], out mapTableView) ? int.Parse(layersValues[1]) : (int) MapTableViewOrientation.Split;
					}

					const int LOG_VIEW_VALUE_POSITION = 2;
					if (layersValues.Length > LOG_VIEW_VALUE_POSITION)
					{
						// As with siteSelected, an entry that fails to parse turns logView on.
						logView = !Boolean.TryParse(layersValues[LOG_VIEW_VALUE_POSITION], out logView) || logView;
					}

					// Entries after the first three are region ids; non-numeric entries become -1
					// and are dropped by the filter.
					regions = layersValues
						.Skip(3)
						.Select(x =>
								{
									var parsedRegionId = Int32.TryParse(x, NumberStyles.Integer, CultureInfo.InvariantCulture, out var tmp) ? tmp : -1;
									return parsedRegionId;
								})
						.AsParallel()
						.Where(x => x >= 0)
						.ToArray();
				}
			}

			// A null string gives a null array, but an empty string gives an empty one, because ""
			// splits to one entry that fails to parse.
			var clusters = (realTimeClusterLayers != null)
							? realTimeClusterLayers
								.Split(',')
								.Select(x =>
										{
											var parsedClusterId = Int32.TryParse(x, NumberStyles.Integer, CultureInfo.InvariantCulture, out var tmp) ? tmp : -1;
											return parsedClusterId;
										})
								.AsParallel()
								.Where(x => x >= 0)
								.ToArray()
							: null;

			var cells = (realTimeCellLayers != null)
							? realTimeCellLayers
								.Split(',')
								.Select(x =>
										{
											var parsedClusterId = Int32.TryParse(x, NumberStyles.Integer, CultureInfo.InvariantCulture, out var tmp) ? tmp : -1;
											return parsedClusterId;
										})
								.AsParallel()
								.Where(x => x >= 0)
								.ToArray()
							: null;

			return Tuple.Create(siteSelected, mapTableView, regions, clusters, cells, logView);
		}

		private RoverStatusViewModel BuildRoverStatusViewModel()
		{
			var userMaps = ApiRepository.GetUserMaps(CurrentUserId, SessionToken);

			var viewModel = new RoverStatusViewModel();
			viewModel.LoadRTDMSettingsFromConfiguration(SessionToken, Request);
			viewModel.OldDataTimeout = TimeSpan.FromMinutes(5);
			// The reused Application value tells the client when the map origin last changed.
			viewModel.MapZoomLastUpdate = Application.MapOriginLastUpdate;
			viewModel.LoadMapSettingsFromConfiguration(userMaps);
			Tuple<bool, int, int[], int[], int[], bool> layersPreferences = UnpackLayers(userMaps.RealTimeLayers,
																						userMaps.RealTimeClusterLayers,
																						userMaps.RealTimeCellLayers);
			viewModel.IsSiteMapLayerSelected = layersPreferences.Item1;
			viewModel.IsLogViewSelected = layersPreferences.Item6;
			viewModel.MapTableViewOrientation = (MapTableViewOrientation) layersPreferences.Item2;
			// Dealer and distribution channel users, and operators with a site status or network
			// processing product, get sites but no regions or clusters.
			var userPrivileges = Session.UserPrivileges;
			var regionalOperatorHasSiteStatusAccess = userPrivileges == UserPrivileges.Operator
															&& (Session.HasSiteStatusProduct == true
																|| Session.HasNetworkProcessingStatusProduct == true);
			if (userPrivileges.ToCoreModel().IsGlobalLevel()
				|| userPrivileges == UserPrivileges.DealerUser
				|| userPrivileges == UserPrivileges.DistributionChannelUser
				|| regionalOperatorHasSiteStatusAccess)
			{
				viewModel.Sites = ApiRepository.GetAllSites(new WcfQueryDetails(), SessionToken).Select(s => s.SiteToMarker()).ToArray();
			}
			if (userPrivileges.ToCoreModel().IsGlobalLevel())
			{
				var regions = ApiRepository.GetRegionsWithRegionalRestriction(SessionToken);
				// Each region is paired with a flag saying whether its id was among the stored
				// selections.
				viewModel.Regions = regions
									.Select(x => Tuple.Create(layersPreferences.Item3.Contains(x.Id), x))
									.OrderBy(x => x.Item2.Name);

				// Convert regions' geographies to jsons
				foreach (var region in regions)
				{
					if (region.WcfGeography != null)
					{
						viewModel.RegionGeographyJsons.Add(region.Id, GetGeoJsonFromWkbGeography(region.WcfGeography));
					}
				}

				// Clusters are built from viewModel.Sites, which is only filled for the privileges
				// checked above.
				var clusters = ApiRepository.GetAllClusters(SessionToken).Select(c => c.ToViewModel(viewModel.Sites)).ToArray();

				// IsSelected is set inside a deferred query, so the flags are written when the
				// view enumerates the result.
				viewModel.Clusters = clusters
										.Select(c =>
												{
													c.IsSelected = layersPreferences.Item4 != null && layersPreferences.Item4.Contains(c.Id);
													return c;
												})
										.OrderBy(x => x.Name);
				viewModel.Cells = clusters
									.SelectMany(x => x.Cells)
									.Select(c =>
											{
												c.IsSelected = layersPreferences.Item5 != null && layersPreferences.Item5.Contains(c.Id);
												return c;
											})
									.OrderBy(x => x.Name);
			}

			viewModel.RoverConnectionEventTypes = ApiRepository.GetRoverConnectionEventTypes(SessionToken).ToDictionary(e => e.Id, e => e);
			return viewModel;
		}

	}

}
