/*
 * Serves the signed-in and anonymous site map pages, a JSON refresh of changed site markers,
 * saving of the user's map layer choices, and a KML download of all sites. Site data comes from
 * ApiRepository and is turned into markers with SiteToMarker or SiteToMarkerMin. Layer choices
 * travel as one comma-separated string in the user preferences. PackLayers writes that string and
 * UnpackLayers reads it back when the page is built.
 */
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Linq;
using System.Net.Mime;


namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Controllers
{
	/// <summary>
	/// Each action reads Session, SessionToken, CurrentUserId and ApiRepository from the base
	/// class.
	/// </summary>
	public sealed class SiteMapController : SbcUserControllerBase
	{
		[Authorize(Roles = "MasterAdmin, SupportViewer, Operator, DistributionChannelAdministrator, DealerAdministrator, User, EnterpriseConsumer")]
		[CheckSessionToken]
		[HttpGet]
		public ActionResult SiteMap([FromQuery] string from = null)
		{
			// Enterprise consumers and dealers need at least one of the two status products. A
			// null product flag counts as false through GetValueOrDefault, so a user with no flags
			// set is refused.
			if ((Session.UserPrivileges == UserPrivileges.EnterpriseConsumer || Session.UserPrivileges == UserPrivileges.Dealer) && !(Session.HasSiteStatusProduct.GetValueOrDefault() || Session.HasNetworkProcessingStatusProduct.GetValueOrDefault()))
			{
				throw new SbcUnAuthorizedAccessException();
			}

			var mapSetting = ApiRepository.GetUserMaps(CurrentUserId, SessionToken);
			var viewModel = new SiteMapViewModel()
			{
				MapZoomLastUpdate = Application.MapOriginLastUpdate,
			};
			viewModel.LoadMapSettingsFromConfiguration(mapSetting);

			viewModel.LoadRTDMSettingsFromConfiguration(SessionToken, Request);
			// Null map settings or an empty layer string fall back to both layers shown and no
			// regions selected.
			var layersPreferences = UnpackLayers(mapSetting?.SiteMapLayers);
			viewModel.IsSiteStatusLayerSelected = layersPreferences.Item1;
			viewModel.IsNetworkStatusLayerelected = layersPreferences.Item2;

			if (Session.UserPrivileges.ToCoreModel().IsGlobalLevel())
			{
				// Only global-level privileges get regions. Each region is paired with whether its
				// id was among the saved region ids, and the list is sorted by region name.
				viewModel.Regions = ApiRepository.GetRegionsWithPolygons(SessionToken)
					.Select(x => Tuple.Create(layersPreferences.Item3.Contains(x.Id), x))
					.OrderBy(x => x.Item2.Name);
			}

			var sites = ApiRepository.GetAllSites(new WcfQueryDetails(), SessionToken);
			viewModel.Markers = sites.Select(s => s.SiteToMarker()).ToArray();

			// True only when the query value is "service" in any casing. A missing value gives
			// false.
			ViewBag.FromService = "service".Equals(from, StringComparison.OrdinalIgnoreCase);

			return View("~/Areas/Admin/Views/SiteMap/SiteMap.cshtml", viewModel);
		}

		[Authorize(Roles = "MasterAdmin, SupportViewer, Operator, DistributionChannelAdministrator, DealerAdministrator, User, EnterpriseConsumer")]
		[CheckSessionToken]
		[HttpPost]
		public ActionResult GetModifiedSites([FromBody] GetModifiedSitesViewModel viewModel)
		{
			// The caller sends a timestamp and the sites it already holds. Whatever the repository
			// returns is converted to full markers, like the main page uses.
			var mapSetting = ApiRepository.GetModifiedSites(viewModel.IfModifiedSince, viewModel.ExistingSites, SessionToken);
			return Json(mapSetting.Select(s => s.SiteToMarker()).ToArray());
		}

		/// <summary>
		/// Anonymous page. It uses the login-page site list and the reduced SiteToMarkerMin markers
		/// instead of the full ones.
		/// </summary>
		[AllowAnonymous]
		[HttpGet]
		[DisableCustomResponseHeaderFilter]
		public ActionResult SiteMapPublic()
		{
			var viewModel = new SiteMapViewModel()
			{
				MapZoomLastUpdate = Application.MapOriginLastUpdate,
			};
			var mapSetting = ApiRepository.GetUserMaps(CurrentUserId, SessionToken);
			viewModel.LoadMapSettingsFromConfiguration(mapSetting);

			viewModel.LoadRTDMSettingsFromConfiguration(SessionToken, Request);

			var sites = ApiRepository.GetAllSitesForLoginPage();
			viewModel.Markers = sites.Select(s => s.SiteToMarkerMin()).ToArray();

			return View("~/Views/SiteMap/SiteMapPublic.cshtml", viewModel);
		}

		[HttpPost]
		public ActionResult ChangeLayerSettings([FromBody] ChangeLayerSettingsViewModel model)
		{
			var wcfUser = ApiRepository.GetUser(CurrentUserId, SessionToken);
			// For example, regions [5,2], networkStatus false and siteSelected true become
			// "True,False,2,5".
			wcfUser.Preferences.SiteMapLayers = PackLayers(model.Regions, model.NetworkStatus, model.SiteSelected);

			// For dealers, the packed string is returned without calling UpdateUserPreferences.
			if (UserPrivileges.Dealer == Session.UserPrivileges)
			{
				return Json(wcfUser.Preferences.SiteMapLayers);
			}

			ApiRepository.UpdateUserPreferences(wcfUser.CredentialId, wcfUser.Preferences, SessionToken);
			return Json(wcfUser.Preferences.SiteMapLayers);
		}

		/// <summary>
		/// Site flag first, then network flag, then the region ids in ascending order. Region ids
		/// are left out entirely when the array is null or empty, e.g. "False,True".
		/// </summary>
		private static string PackLayers(int[] regions, bool networkStatus, bool siteSelected)
		{
			var result = new System.Text.StringBuilder(
				siteSelected.ToString(System.Globalization.CultureInfo.InvariantCulture));

			result.Append(",");
			result.Append(networkStatus.ToString(System.Globalization.CultureInfo.InvariantCulture));

			if (regions != null && regions.Any())
			{
				result.Append(",");
				result.Append(
					string.Join(
						",",
						regions.OrderBy(x => x).Select(r => r.ToString(System.Globalization.CultureInfo.InvariantCulture))));
			}

			return result.ToString();
		}

		private static Tuple<bool, bool, int[]> UnpackLayers(string siteMapLayers)
		{
			if (!string.IsNullOrEmpty(siteMapLayers))
			{
				// Empty entries are dropped, so a string of only commas yields no entries and
				// reaches the default at the end.
				var splitLayers = siteMapLayers.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				if (splitLayers.Any())
				{
					// A first entry that is not a boolean counts as true, so bad data shows the
					// layer rather than hiding it.
					var showSites = !bool.TryParse(splitLayers[0], out var sites) || sites;
					// A missing or unparseable second entry also counts as true.
					var networkStatusLayer = splitLayers.Length < 2 || !bool.TryParse(splitLayers[1], out var networkStatus) || networkStatus;

					// Unparseable ids become -1 and are then removed by the non-negative filter,
					// together with any real negative ids. "True,False,x,4" gives (true, false,
					// [4]).
					var regions = splitLayers.Skip(2).Select(
						x => int.TryParse(x, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : -1);

					return Tuple.Create(
						showSites,
						networkStatusLayer,
						regions.Where(x => x >= 0).ToArray());
				}
			}

			return Tuple.Create(true, true, Array.Empty<int>());
		}

		public ActionResult DownloadKml()
		{
			// The doubled braces in the interpolated strings produce literal {{Site Name}}-style
			// tokens in the template. Only the labels come from Lang.Raw.
			string template = "<body><table width='250'>" +
				$"<tr><td>{Lang.Raw("IDS_SITEMAP_SITE_NAME_LABEL")}</td><td>{{{{Site Name}}}}</td></tr>" +
				$"<tr><td>{Lang.Raw("IDS_SITEMAP_SITE_CODE_LABEL")}</td><td>{{{{Site Code}}}}</td></tr>" +
				$"<tr><td>{Lang.Raw("IDS_SITEMAP_RTCMID_LABEL")}</td><td>{{{{RTCM Id}}}}</td></tr>" +
				$"<tr height='10'><td></td><td></td></tr>" +

				$"<tr><td><Strong>{Lang.Raw("IDS_SITEMAP_POSITION_HEADING")}</Strong></td></tr>" +
				$"<tr><td>{Lang.Raw("IDS_SITEMAP_LATITUDE_LABEL")}</td><td>{{{{Latitude}}}}</td></tr>" +
				$"<tr><td>{Lang.Raw("IDS_SITEMAP_LONGITUDE_LABEL")}</td><td>{{{{Longitude}}}}</td></tr>" +
				$"<tr><td>{Lang.Raw("IDS_SITEMAP_HEIGHT_LABEL")}</td><td>{{{{Elevation}}}}</td></tr>" +
				$"<tr height='10'><td></td><td></td></tr>" +

				$"<tr><td><Strong>{Lang.Raw("IDS_SITEMAP_HARDWARE_TAB_HEADING")}</Strong></td></tr>" +
				$"<tr><td>{Lang.Raw("IDS_SITEMAP_RECEIVER_TYPE_LABEL")}</td><td>{{{{Receiver Type}}}}</td></tr>" +
				$"<tr><td>{Lang.Raw("IDS_SITEMAP_ANTENNA_TYPE_LABEL")}</td><td>{{{{Antenna Type}}}}</td></tr>" +
				$"</table></body>";

			// The name uses the server's local time to the second.
			var filename = DateTime.Now.ToString("yyyyMMddHHmmss") + "_Sites.kml";
			// Inline false makes the header an attachment, so browsers download the file.
			var contentDisposition = new ContentDisposition { FileName = filename, Inline = false };
			Response.Headers["Content-Disposition"] = contentDisposition.ToString();

			var sites = ApiRepository.GetAllSites(new WcfQueryDetails(), SessionToken);
			var agencyName = ApiRepository.GetConfiguration("AgencyName");
			var kml = KmlExporter.ComposeXml(sites, template, agencyName);

			return Content(kml, "application/vnd.google-earth.kml+xml");
		}
	}
}
