/*
 * Renders the map scripts for a <leaflet-scripts> element without a wrapping tag, in this order:
 * the Leaflet bundle, an optional satellite bundle, an inline script that sets window globals for
 * the background map, and then the map localization partial. The satellite bundle and its extra
 * globals depend on the session's privilege and the application's satellite availability flags.
 * Background map options come from the model when ModelState is invalid and the model is the UI
 * preferences view model. Otherwise they come from application settings, with built-in tile server
 * options as the fallback.
 */
using System;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
using Alrinor.Spider.BusinessCenter.Frontend.Models.Settings;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
	/// <summary>
	/// A tag helper that generates script tags for the leaflet scripts
	/// (including the satellite layer scripts that are only loaded based on conditions).
	/// The order of script inclusion is important, so a separate tag helper is used
	/// so that scripts can be interspersed between the leaflet js ones 
	/// (localization and background map tile provider parameters).
	/// </summary>
	[HtmlTargetElement("leaflet-scripts")]
	public class LeafletScriptsTagHelper : RenderPartialViewTagHelper
	{
		public LeafletScriptsTagHelper(ICompositeViewEngine viewEngine) : base(viewEngine)
		{
		}

		public override async Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
		{
			// Sets the tag name to null, results in this rendering without a wrapping tag
			output.TagName = null;

			// Services are resolved from the request's service provider; GetRequiredService throws
			// if one is not registered.
			var session = ViewContext.HttpContext.RequestServices.GetRequiredService<ISbcSession>();
			var settings = ViewContext.HttpContext.RequestServices.GetRequiredService<ISbcApplicationSettings>();

			IHtmlContentBuilder leafletJsTagString = new HtmlContentBuilder();

			var scriptsRenderer = ViewContext.HttpContext.RequestServices.GetRequiredService<ScriptsRenderer>();

			// The core bundle is always emitted, ahead of the satellite bundle and the inline
			// script.
			leafletJsTagString = leafletJsTagString.AppendHtml(scriptsRenderer.Render("~/bundles/Leaflet"));

			var mapAvailability = settings.SatelliteMapAvailability;
			var renderMapsVendorScripts = false;
			// The privilege decides which availability flag applies: Admin and
			// SpectralAnalysisWriter test the Admin flag, and the listed service and management
			// roles test the Default flag. None, or any value not listed, leaves the satellite
			// scripts off.
			switch (session.UserPrivileges)
			{
				case WCFInterfaces.UserPrivileges.None:
					break;
				case WCFInterfaces.UserPrivileges.Admin:
				case WCFInterfaces.UserPrivileges.SpectralAnalysisWriter:
					// A bitwise test, so one availability value can enable both privilege groups
					// at once.
					renderMapsVendorScripts = (mapAvailability & WCFInterfaces.SatelliteMapAvailabilityFlags.Admin) != 0;
					break;
				case WCFInterfaces.UserPrivileges.UserMgmtRtkServicePosProcUser:
				case WCFInterfaces.UserPrivileges.RtkServicePosProcUser:
				case WCFInterfaces.UserPrivileges.compLANScape:
				case WCFInterfaces.UserPrivileges.SupportUser:
				case WCFInterfaces.UserPrivileges.RtkService:
				case WCFInterfaces.UserPrivileges.RtkServicePosProc:
				case WCFInterfaces.UserPrivileges.comBsMgt:
				case WCFInterfaces.UserPrivileges.SystemIntegrator:
					renderMapsVendorScripts = (mapAvailability & WCFInterfaces.SatelliteMapAvailabilityFlags.Default) != 0;
					break;
			}

			if (renderMapsVendorScripts)
			{
				leafletJsTagString = leafletJsTagString.AppendHtml(scriptsRenderer.Render("~/bundles/LeafletSatellite"));
			}
		
			var urlHelperFactory = ViewContext.HttpContext.RequestServices.GetRequiredService<IUrlHelperFactory>();
			var urlHelper = urlHelperFactory.GetUrlHelper(ViewContext);
			var mapTileServer = urlHelper.GetTileServer();
			// Built with an empty basemap route value and JSON-encoded so it is written as a
			// quoted string literal; it is emitted only when the satellite scripts are rendered.
			var saveBaseMapUrl = JsonHelper.ToJson(urlHelper.Action(nameof(AccountController.SaveBasemapToUserProfile), "Account", new { basemap = "" }));

			// Write to the output so that it works from within a view's 'scripts' section
			leafletJsTagString.AppendHtmlLine(@"<script type=""text/javascript"">");
			// Default options for the built-in tile server. Each reassignment below must use the
			// same property names, order and types, because the variable can only hold the
			// identical anonymous type.
			var options = new
			{
				Name = "AlrinorOsmServer",
				Tile = mapTileServer,
				WebMapService = String.Empty,
				TileLayerOrWebMapAttribution = "&copy; <a href='http://osm.org/copyright' target='_blank'>OpenStreetMap</a> contributors",
				UserName = String.Empty,
				Password = String.Empty,
				MapAttributionLink = String.Empty
			};

			// Uses the values from the posted model instead of stored settings. The WMS address
			// and layer are used only when the chosen map is "CustomWmsServer".
			if (!ViewContext.ViewData.ModelState.IsValid && ViewContext.ViewData.Model is UserInterfacePreferencesViewModel uiModel)
			{
				var uiPrefs = uiModel.Maps;

				options = new
				{
					Name = uiPrefs.BackgroundMap,
					Tile = uiPrefs.BackgroundMap == "CustomWmsServer" ? uiPrefs.WmsServerAddress : uiPrefs.TileServerAddress,
					WebMapService = uiPrefs.BackgroundMap == "CustomWmsServer" ? uiPrefs.WmsMapLayer : String.Empty,
					TileLayerOrWebMapAttribution = uiPrefs.MapAttribution,
					UserName = uiPrefs.MapProviderUsername,
					Password = uiPrefs.MapProviderPassword,
					MapAttributionLink = uiPrefs.MapAttributionLink
				};
			}
			else
			{
				// We can use the URL from the record if it exists
				var userName = settings.MapProviderUsername ?? String.Empty;
				// In this branch, null credentials become empty strings before serialization.
				var password = settings.MapProviderPassword ?? String.Empty;

				// A configured WMS layer takes priority, a map attribution alone selects the
				// custom tile server, and with neither the default options remain.
				if (!String.IsNullOrEmpty(settings.WmsMapLayer))
				{
					var wmsMapLayer = settings.WmsMapLayer;

					options = new
					{
						Name = "CustomWmsServer",
						Tile = mapTileServer,
						WebMapService = wmsMapLayer,
						TileLayerOrWebMapAttribution = settings.MapAttribution,
						UserName = userName,
						Password = password,
						MapAttributionLink = settings.MapAttributionLink ?? String.Empty
					};
				}
				else if (!String.IsNullOrEmpty(settings.MapAttribution))
				{
					options = new
					{
						Name = "CustomTileServer",
						Tile = mapTileServer,
						WebMapService = String.Empty,
						TileLayerOrWebMapAttribution = settings.MapAttribution,
						UserName = userName,
						Password = password,
						MapAttributionLink = settings.MapAttributionLink ?? String.Empty
					};
				}
			}

			// The anonymous object is JSON-serialized into an object literal assigned to a window
			// global.
			leafletJsTagString.AppendHtmlLine(@"    window.BackgroundMapOptions = " + JsonHelper.ToJson(options) + @";");
			if (renderMapsVendorScripts)
			{
				leafletJsTagString.AppendHtmlLine(@"    window.StoreBasemapUrl = " + saveBaseMapUrl + @";");
				// The enum is cast so that the global holds its numeric value.
				leafletJsTagString.AppendHtmlLine($@"    window.BasemapStyle = {(int)session.BasemapStyle};");
			}
			leafletJsTagString.AppendHtmlLine(@"</script>");
			output.Content.AppendHtml(leafletJsTagString);

			// Add localization partial view...
			var localizationOutput = output.Content;
			// Appended after the script block, so the localization partial comes last in the
			// output.
			var renderedPartial = await RenderPartialViewAsync("_LeafletMapLocalizationPartial");
			localizationOutput.AppendHtml(renderedPartial);
		}
	}
}
