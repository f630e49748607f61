/*
 * Registers every named script and style bundle of the front end in one BundleCollection, each
 * bundle pairing a virtual URL such as "~/bundles/jquery" or "~/Content/Login" with the files it
 * concatenates. Script bundles are built inline with ScriptBundle and Include. Style bundles are
 * built either inline, often with a CssRewriteUrlTransform attached per file, or through the
 * private AddStyleBundle helper. The helper turns bare file names into virtual content paths and
 * attaches no transform. RegisterBundles is the only entry point, and it adds bundles in a fixed
 * sequence without checking for existing entries.
 */
using System;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Optimization;
using Alrinor.Spider.BusinessCenter.Frontend.Optimization.Transformation;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;

namespace Alrinor.Spider.BusinessCenter.Frontend
{
	#region Bundle configuration

	/// <summary>
	/// Static holder for bundle registration. RegisterBundles must be given the collection the
	/// application serves bundles from, and is expected to run once with it. A second call would
	/// add each bundle path again, with effects that depend on how BundleCollection.Add treats
	/// duplicates.
	/// </summary>
	public static class BundleConfig
	{
		// For more information on Bundling, visit https://go.microsoft.com/fwlink/?LinkId=301862
		internal static void RegisterBundles(BundleCollection bundles)
		{
			#region Script bundles

			// Third party libraries

			// Bootstrap
			bundles.Add(new ScriptBundle("~/bundles/bootstrap").Include(
				"~/js/Plugins/bootstrap/dist/js/bootstrap.js"
				, "~/js/Plugins/bootbox/dist/bootbox.min.js"
				, "~/js/Plugins.overrides/bootbox/bootbox.locale.js"
				));

			// Bootstrap DateTimePicker
			bundles.Add(new ScriptBundle("~/bundles/DateTimePicker").Include(
				"~/js/Plugins/bootstrap-datetimepicker/js/bootstrap-datetimepicker.min.js"
				));

			// x-editable
			bundles.Add(new ScriptBundle("~/bundles/Editable").Include(
				"~/js/Plugins/x-editable/dist/bootstrap3-editable/js/bootstrap-editable.min.js"
				));

			// Slider
			bundles.Add(new ScriptBundle("~/bundles/Slider").Include(
				"~/js/Plugins/bootstrap-slider/dist/bootstrap-slider.js"
				));

			// jQuery JqueryPagination
			bundles.Add(new ScriptBundle("~/bundles/jQueryPagination").Include(
				"~/js/Plugins/simplePagination.js/jquery.simplePagination.js"
				));

			// ShowPassword
			bundles.Add(new ScriptBundle("~/bundles/ShowPassword").Include(
				"~/js/Plugins/bootstrap-show-password/dist/bootstrap-show-password.min.js"
				));

			// SmartAdmin
			bundles.Add(new ScriptBundle("~/bundles/SmartAdmin").Include(
				"~/js/Plugins.manual/SmartAdmin/app.config.js",
				"~/js/Plugins.manual/SmartAdmin/app.js",
				"~/js/Plugins.manual/SmartNotification/SmartNotification.js",
				"~/js/commons.js"
				));

			// DataTable
			bundles.Add(new ScriptBundle("~/bundles/jQueryDataTable").Include(
				"~/js/Plugins/datatables/js/jquery.dataTables.js",
				"~/js/Plugins.overrides/datatables/smartAdmin_dataTables.bootstrap.min.js",
				"~/js/Plugins.overrides/datatables/smartAdmin_datatables.responsive.min.js",
				"~/js/Plugins/datatables-fixedheader/js/dataTables.fixedHeader.js",
				"~/js/Plugins/datatables-rowsgroup/dataTables.rowsGroup.js",
				"~/js/Plugins/datatables-select/js/dataTables.select.js",
				"~/js/Plugins/datatables-select/js/select.bootstrap.js",
				"~/js/Plugins.sbc/datatables/SbcDataTable.js",
				"~/js/Plugins.sbc/datatables/CsvExportTool.js"
				));

			// jQuery Charts
			bundles.Add(new ScriptBundle("~/bundles/charts").Include(
				"~/js/Plugins/chart.js/dist/Chart.bundle.js",
				"~/js/Plugins.overrides/chart.js/Chart.colors.js",
				"~/js/Plugins.overrides/chart.js/Chart.labels.js"
				));

			// Summernote
			bundles.Add(new ScriptBundle("~/bundles/summernote").Include(
				"~/js/Plugins/summernote/dist/summernote.min.js"));

			// jQuery combobox
			bundles.Add(new ScriptBundle("~/bundles/User/select2").Include(
				"~/js/Plugins/select2/dist/js/select2.min.js",
				"~/js/Shared/CustomCombobox.js"
			));

			// jQuery easy-pie-chart
			bundles.Add(new ScriptBundle("~/bundles/User/easy-pie-chart").Include(
				"~/js/Plugins/easy-pie-chart/dist/jquery.easypiechart.min.js"
			));

			// Shared scripts - Header
			bundles.Add(new ScriptBundle("~/bundles/Shared/Header").Include(
				"~/js/Shared/Header.js",
				"~/js/Shared/HeaderCustomized.js"
			));

			// Shared scripts - Aside (SideMenu)
			bundles.Add(new ScriptBundle("~/bundles/Shared/Aside").Include(
				"~/js/Shared/Aside.js",
				"~/js/Shared/AsideCustomized.js"
			));

			// jQuery
			bundles.Add(new ScriptBundle("~/bundles/jquery").Include(
				"~/js/Plugins/jquery/dist/jquery.js"));

			// jQuery UI
			bundles.Add(new ScriptBundle("~/bundles/jqueryui").Include(
				"~/js/Plugins/jqueryui/jquery-ui.js",
				"~/js/Plugins.sbc/threshold-slider/sbc.thresholdslider.js"));

			// typeahead
			bundles.Add(new ScriptBundle("~/bundles/typeahead").Include(
				"~/js/Plugins/typeahead.js/dist/typeahead.jquery.min.js"
				));

			// jQuery Mobile
			bundles.Add(new ScriptBundle("~/bundles/jquerymobile").Include(
				"~/js/Plugins/jquery-migrate/dist/jquery-migrate.js",
				"~/js/Plugins/jquery-mobile/jquery.mobile.js"));

			// jQuery Validation
			bundles.Add(new ScriptBundle("~/bundles/jqueryval").Include(
				"~/js/Plugins/jquery-validate/dist/jquery.validate.js",
				"~/js/Plugins/jquery-validate-unobtrusive/dist/jquery.validate.unobtrusive.js",
				"~/js/Plugins.sbc/jquery-validate-unobtrusive/jquery.validate.unobtrusive.polygonString.js"));

			// jQuery AjaxQueue
			bundles.Add(new ScriptBundle("~/bundles/jQueryAjaxQueue").Include(
				"~/js/Plugins/jquery-ajaxQueue/dist/jquery.ajaxQueue.js"));

			// Common Sbc javascript libraries & functions required for all pages
			bundles.Add(new ScriptBundle("~/bundles/Commons").Include(
				   "~/js/Plugins.sbc/error-notifier/ErrorNotifier.js",
				   "~/js/Plugins/handlebars.js/dist/handlebars.js",
				   "~/js/Plugins.sbc/notification-boxes/NotificationBoxes.js",
				   "~/js/Shared/Commons.js",
				   "~/js/Plugins.sbc/coordinate-formatter/Sbc.Customized.CoordinateFormatter.js",
				   "~/js/Plugins/moment.js/min/moment.min.js",
				   "~/js/Plugins/moment-tz/builds/moment-timezone-with-data-10-year-range.min.js",
				   "~/js/Plugins.sbc/loading-indicator/LoadingIndicator.js",
				   "~/js/Plugins.sbc/loading-indicator/LoadingIndicator.ext.js",
				   "~/js/Plugins.sbc/mini-profiler/CustomMiniProfiler.js"
				   ));
			// A reduced counterpart to ~/bundles/Commons. It keeps handlebars.js and the
			// coordinate formatter but swaps Commons.js for CommonsMobile.js. It leaves out the
			// error notifier, notification boxes, moment, loading indicator and profiler scripts,
			// so a page using only this bundle gets none of them.
			bundles.Add(new ScriptBundle("~/bundles/CommonsMobile").Include(
				"~/js/Plugins/handlebars.js/dist/handlebars.js",
				"~/js/Shared/CommonsMobile.js",
				"~/js/Plugins.sbc/coordinate-formatter/Sbc.Customized.CoordinateFormatter.js"
			));

			// leaflet
			bundles.Add(new ScriptBundle("~/bundles/Leaflet").Include(
				 "~/js/Plugins/crypto/js/md5.js",
				 "~/js/Plugins/leaflet/dist/leaflet.js",
				 "~/js/Plugins/leaflet.draw/dist/leaflet.draw.js",
				 "~/js/Plugins/leaflet.coordinates/dist/Leaflet.Coordinates-0.1.5.src.js",
				 "~/js/Plugins/leaflet.fullscreen/Control.FullScreen.js",
				 "~/js/Plugins.manual/Leaflet.GraphicScale/Leaflet.GraphicScale.js",
				 "~/js/Plugins/turf/turf.min.js",
				 "~/js/Plugins.manual/clusterize.js/clusterize.js",
				 "~/js/Plugins.sbc/leaflet/LeafletIcons.js",
				 "~/js/Plugins.sbc/leaflet/leaflet.custom.js"
				 ));

			// Holds only the Esri layer script and its custom satellite extension, not leaflet.js
			// itself. That file lives in ~/bundles/Leaflet, so a page rendering this bundle also
			// needs ~/bundles/Leaflet.
			bundles.Add(new ScriptBundle("~/bundles/LeafletSatellite").Include(
				 "~/js/Plugins/esri-leaflet/dist/esri-leaflet.js",
				 "~/js/Plugins.sbc/leaflet/leaflet.custom.satellite.js"
				 ));

			// slickgrid
			bundles.Add(new ScriptBundle("~/bundles/SlickGrid").Include(
				"~/js/Plugins/slickgrid/lib/jquery.event.drag-2.3.0.js",
				"~/js/Plugins/slickgrid/slick.core.js",
				"~/js/Plugins/slickgrid/slick.dataview.js",
				"~/js/Plugins.overrides/slickgrid/slick.dataview.js",
				"~/js/Plugins/slickgrid/slick.grid.js",
				"~/js/Plugins/slickgrid/plugins/slick.rowselectionmodel.js"));

			// Kept apart from ~/bundles/SlickGrid so that grid pages without editing skip the
			// editor scripts. It holds no slick.core.js or slick.grid.js, so it is meant to sit
			// next to ~/bundles/SlickGrid rather than replace it.
			bundles.Add(new ScriptBundle("~/bundles/SlickGridEditor").Include(
				"~/js/Plugins/slickgrid/slick.editors.js",
				"~/js/Plugins.overrides/slickgrid/sbc.slickeditors.js"));

			// multiple-select
			bundles.Add(new ScriptBundle("~/bundles/multipleselect").Include(
				"~/js/Plugins/multiple-select/dist/multiple-select.js"
				));

			// PendingChanges
			bundles.Add(new ScriptBundle("~/bundles/PendingChanges").Include(
				     "~/js/Plugins.sbc/pending-changes/PendingChanges.js"
				));

			// bgrins-spectrum
			bundles.Add(new ScriptBundle("~/bundles/bgrins-spectrum").Include(
				"~/js/Plugins/spectrum/spectrum.js"
				));

			// FileDrop
			bundles.Add(new ScriptBundle("~/bundles/FileDrop").Include(
				"~/js/Plugins.sbc/filedrop/FileDrop.js"
				));

			// Region selector
			bundles.Add(new ScriptBundle("~/bundles/RegionSelector").Include(
					 "~/js/Plugins.sbc/region-selector/RegionSelector.js"
				));

			// Installation regions
			bundles.Add(new ScriptBundle("~/bundles/InstallationRegions").Include(
					 "~/js/Plugins.sbc/installation-region/InstallationRegions.js"
				));

			// UserPreferences
			bundles.Add(new ScriptBundle("~/bundles/UserPreferences").Include(
					 "~/js/Plugins.sbc/preferences/SbcUserPreferences.js"
				));

			// Less
			bundles.Add(new ScriptBundle("~/bundles/Less").Include(
				"~/js/Plugins/less.js/dist/less.min.js"
				));

			// RoverErrorLogs
			bundles.Add(new ScriptBundle("~/bundles/RoverErrorLogs").Include(
				"~/js/Shared/RoverErrorLogs.js"));

			// RinexDataAvailability
			bundles.Add(new ScriptBundle("~/bundles/RinexDataAvailability").Include(
				"~/js/Shared/RinexDataAvailability.js"));

			// RinexDataAvailabilityExport
			bundles.Add(new ScriptBundle("~/bundles/RinexDataAvailabilityExport").Include(
				"~/js/Shared/RinexDataAvailabilityExport.js"));

			// Ace
			bundles.Add(new ScriptBundle("~/bundles/Ace").Include(
				"~/js/Plugins/Ace/src-min/ace.js"
				));

			// OutdatedBrowser
			bundles.Add(new ScriptBundle("~/bundles/OutdatedBrowser").Include(
			    "~/js/Plugins/outdatedbrowser/outdatedbrowser.min.js"
				));

			// MaskedInput
			bundles.Add(new ScriptBundle("~/bundles/MaskedInput").Include(
			    "~/js/Plugins/inputmask/dist/jquery.inputmask.min.js",
				"~/js/Plugins.sbc/inputmask/sbc.customizedmasking.js"
				));

			// IconPicker
			bundles.Add(new ScriptBundle("~/bundles/IconPicker").Include(
				"~/js/Plugins/bootstrap-iconpicker/dist/js/bootstrap-iconpicker-iconset-all.js",
				"~/js/Plugins/bootstrap-iconpicker/dist/js/bootstrap-iconpicker.js",
				"~/js/Admin/CustomMenu/Sbc.IconPicker.js"
				));

			// LoginDetails
			bundles.Add(new ScriptBundle("~/bundles/LoginDetails").Include(
					 "~/js/Shared/CheckConnectivity.js",
					 "~/js/Account/LoginDetails.js"
				));

			// Captcha
			bundles.Add(new ScriptBundle("~/bundles/Captcha").Include(
					 "~/js/Account/Captcha.js"
				));

			// SubscriptionOrderWizard
			bundles.Add(new ScriptBundle("~/bundles/SubscriptionOrderWizard").Include(
					 "~/js/Shop/SubscriptionOrderWizard.js"
				));

			// OrderArticle
			bundles.Add(new ScriptBundle("~/bundles/OrderArticle").Include(
					 "~/js/Shop/OrderArticle.js"
				));

			// ComposeNotificationLookup
			bundles.Add(new ScriptBundle("~/bundles/ComposeNotificationLookup").Include(
					 "~/js/Notifications/ComposeNotificationLookup.js"
				));

			// About
			bundles.Add(new ScriptBundle("~/bundles/About").Include(
				"~/js/About/About.js"
			));

			// Site map
			bundles.Add(new ScriptBundle("~/bundles/SiteMap/SiteMapPublic").Include(
					"~/js/Plugins.sbc/leaflet/MultipleCallouts.js",
					"~/js/SiteMap/SiteCommon.js",
					"~/js/SiteMap/SiteMapPublic.js"
				));

			// Xpos
			bundles.Add(new ScriptBundle("~/bundles/Xpos").Include(
					"~/js/Xpos/client.vCurrent.js",
					"~/js/Xpos/Client.overrides.js"
				));

			// Plot Rover Connections
			bundles.Add(new ScriptBundle("~/bundles/ConnectionReports/PlotRoverConnections").Include(
					"~/js/Plugins.sbc/leaflet/MultipleCallouts.js",
					"~/js/RealTime/RoverStatusCommon.js",
					"~/js/Reports/PlotRoverConnections.js",
					"~/js/Plugins.sbc/leaflet/Leaflet.LayerToggle.js",
					"~/js/Plugins/Leaflet.MultiOptionsPolyline/Leaflet.MultiOptionsPolyline.min.js"
				));

			// EnterpriseConsumers
			bundles.Add(new ScriptBundle("~/bundles/EnterpriseConsumers").Include(
				"~/js/EnterpriseConsumers/EnterpriseConsumers.js"
			));

			// Rover Status
			bundles.Add(new ScriptBundle("~/bundles/RoverStatus").Include(
				"~/js/Plugins.manual/protobuf/google-protobuf.js",
				"~/js/RealTime/ProtobufTimestamp.js",
				"~/js/RealTime/LoggingRoverConnectionEvents.js",
				"~/js/RealTime/DataReader.js",
				"~/js/RealTime/RTDMEventSerializer.js",
				"~/js/RealTime/RTDM.js",
				"~/js/Plugins.sbc/cinema-mode/jquery.cinemamode.js",
				"~/js/Plugins.sbc/character-counter/jquery.characterCounter.js",
				"~/js/RealTime/RoverStatusCommon.js",
				"~/js/RealTime/RoverStatusComponent.js",
				"~/js/RealTime/RoverStatusGrid.js",
				"~/js/Plugins.sbc/leaflet/MultipleCallouts.js",
				"~/js/SiteMap/SiteCommon.js",
				"~/js/RealTime/RoverStatusMap.js",
				"~/js/RealTime/ClusterDataHandler.js",
				"~/js/RealTime/RoverStatusLogEventList.js",
				"~/js/RealTime/RoverStatus.js"
			));

			#endregion
			#region Style bundles

			// Third party styles

			// Bootstrap DateTimePicker
			bundles.Add(new StyleBundle("~/Content/DateTimePicker").Include(
				"~/js/Plugins/bootstrap-datetimepicker/css/bootstrap-datetimepicker.min.css"));

			// Slider
			bundles.Add(new StyleBundle("~/Content/Slider").Include(
				"~/js/Plugins/bootstrap-slider/dist/css/bootstrap-slider.min.css"
				));

			// Bootstrap
			bundles.Add(new StyleBundle("~/Content/Plugins/Bootstrap/Bootstrap-content").Include(
				"~/js/Plugins/bootstrap/dist/css/bootstrap.min.css",
				new CssRewriteUrlTransform()));

			// SmartAdmin
			bundles.Add(new StyleBundle("~/Content/Plugins/SmartAdmin/SmartadminCss").Include(
				"~/js/Plugins.manual/SmartAdmin/smartadmin-production.css",
				new CssRewriteUrlTransform())
				.Include("~/js/Plugins.manual/SmartAdmin/smartadmin-production-plugins.css")
				.Include("~/js/Plugins.manual/datatables-fixedheader/fixedHeader.dataTables.css")
				.Include("~/js/Plugins/datatables-select/css/select.dataTables.css"));

			// FontAwesome (font-awesome.min.css)
			bundles.Add(new StyleBundle("~/Content/Plugins/FontAwesome/SmartadminFonts").Include(
				"~/js/Plugins/font-awesome/css/font-awesome.min.css",
				new CssRewriteUrlTransform()));

			// Icon fonts
			bundles.Add(new StyleBundle("~/Content/ModerncssIcons").Include(
				"~/css/Icons.css"));

			// Each of the two font stylesheets gets its own CssRewriteUrlTransform. Every Include
			// call here carries one file plus one transform, which is why the second file is
			// chained rather than listed in the first call.
			bundles.Add(new StyleBundle("~/Content/ModerncssFonts").Include(
				"~/css/Fonts/icomoon.css",
				new CssRewriteUrlTransform())
				.Include("~/css/Fonts/Captivate.css",
				new CssRewriteUrlTransform()));

			// Same pattern as ModerncssFonts, for the single SBC icon-font stylesheet.
			// CssRewriteUrlTransform is attached so the file keeps the URLs it refers to relative
			// to its own folder.
			bundles.Add(new StyleBundle("~/Content/ModerncssSBCFonts").Include(
				"~/css/SBC/icomoon.css",
				new CssRewriteUrlTransform()));

			// Sbc style
			bundles.Add(new StyleBundle("~/Styles/Admin").Include(
				"~/css/Icons.css",
				new CssRewriteUrlTransform())
				.Include("~/css/Fonts/icomoon.css",
				new CssRewriteUrlTransform())
				.Include("~/css/Fonts/Captivate.css",
				new CssRewriteUrlTransform())
				.Include("~/css/SBC/icomoon.css",
				new CssRewriteUrlTransform())
				.Include("~/css/Responsive.css",
				new CssRewriteUrlTransform())
				.Include("~/css/Admin/Site.css",
				new CssRewriteUrlTransform())
				.Include("~/css/PageStyles.css",
				new CssRewriteUrlTransform())
				.Include("~/css/PageStylesShared.css",
				new CssRewriteUrlTransform())
				.Include("~/js/Plugins.sbc/error-notifier/ErrorNotifier.css",
				new CssRewriteUrlTransform())
				);

			// Mirrors the ~/Styles/Admin bundle with PublicLayout.css in place of Responsive.css,
			// Admin/Site.css and PageStyles.css. The last Include passes two paths and no
			// transform, so Validations.css and ErrorNotifier.css are added without
			// CssRewriteUrlTransform. This differs from the other files in this bundle and from
			// the Admin bundle's copy of ErrorNotifier.css.
			bundles.Add(new StyleBundle("~/Content/PublicPageLayout").Include(
				"~/css/Icons.css",
				new CssRewriteUrlTransform())
				.Include("~/css/Fonts/icomoon.css",
				new CssRewriteUrlTransform())
				.Include("~/css/Fonts/Captivate.css",
				new CssRewriteUrlTransform())
				.Include("~/css/SBC/icomoon.css",
				new CssRewriteUrlTransform())
				.Include("~/css/PublicLayout.css",
				new CssRewriteUrlTransform())
				.Include("~/css/PageStylesShared.css",
				new CssRewriteUrlTransform())
				.Include("~/css/Validations.css",
				"~/js/Plugins.sbc/error-notifier/ErrorNotifier.css")
				);

			// Login
			bundles.Add(new StyleBundle("~/Content/Login").Include(
				"~/css/Login.css",
				"~/css/Shop.css"));

			// Leaflet
			bundles.Add(new StyleBundle("~/Content/Leaflet/all").Include(
				"~/js/Plugins/leaflet/dist/leaflet.css",
				new CssRewriteUrlTransform())
				.Include("~/js/Plugins/leaflet.draw/dist/leaflet.draw.css",
				new CssRewriteUrlTransform())
				.Include("~/js/Plugins/leaflet.coordinates/dist/Leaflet.Coordinates-0.1.5.css",
				new CssRewriteUrlTransform())
				.Include("~/js/Plugins/leaflet.fullscreen/Control.FullScreen.css",
				new CssRewriteUrlTransform())
				.Include("~/js/Plugins.manual/Leaflet.GraphicScale/Leaflet.GraphicScale.css",
				new CssRewriteUrlTransform())
				.Include("~/js/Plugins.manual/clusterize.js/clusterize.css",
				new CssRewriteUrlTransform())
				.Include("~/js/Plugins.overrides/leaflet/LeafletCustom.css",
				new CssRewriteUrlTransform()
				));

			// RinexDataAvailability
			bundles.Add(new StyleBundle("~/Content/Areas/RinexDataAvailability").Include(
				"~/css/RinexDataAvailability.css"));

			// Paths given to AddStyleBundle that start with "~/" are used unchanged. Bundles built
			// this way carry no CssRewriteUrlTransform, unlike the inline StyleBundle calls above.
			AddStyleBundle(bundles, "~/Content/SlickGrid/all",
				"~/js/Plugins/slickgrid/slick.grid.css");

			// Two files passed through the params array. The override stylesheet is listed after
			// the base multiple-select stylesheet it pairs with.
			AddStyleBundle(bundles, "~/Content/MultipleSelect/all",
				"~/js/Plugins/multiple-select/dist/multiple-select.css",
				"~/js/Plugins.overrides/multiple-select/multiple-select.override.css");

			// bgrins-spectrum
			bundles.Add(new StyleBundle("~/Content/bgrins-spectrum").Include(
				"~/js/Plugins/spectrum/spectrum.css"
				));

			// A single "~/"-prefixed path, so AddStyleBundle passes it through as given, with no
			// URL rewriting of the CSS.
			AddStyleBundle(bundles, "~/Content/FileDrop",
				"~/js/Plugins.sbc/filedrop/FileDrop.css");

			// Passing an explicit string array is equivalent to listing the path as a params
			// argument. The helper receives the same one-element array either way.
			AddStyleBundle(bundles, "~/Content/RegionSelector", new string[] { "~/js/Plugins.sbc/region-selector/RegionSelector.css" });

			// Same single-path form as RegionSelector. The path starts with "~/", so
			// GetVirtualContentPath is not called for it.
			AddStyleBundle(bundles, "~/Content/InstallationRegions", new string[] { "~/js/Plugins.sbc/installation-region/InstallationRegions.css" });

			// A bare file name with no "~/" prefix. AddStyleBundle therefore resolves
			// "RoverErrorLogs.css" through UrlExtensions.GetVirtualContentPath with an empty
			// second argument before adding it.
			AddStyleBundle(bundles, "~/Content/RoverErrorLogs", new string[] { "RoverErrorLogs.css" });

			// A single fully qualified path, so no resolution step applies and the minified
			// stylesheet is added as given.
			AddStyleBundle(bundles, "~/Content/OutdatedBrowser",
				"~/js/Plugins/outdatedbrowser/outdatedbrowser.min.css"
				);

			// No file paths are supplied, so virtualPaths is an empty array. The Select step
			// yields an empty array, and a StyleBundle with this virtual path is registered with
			// nothing included.
			AddStyleBundle(bundles, "~/Content/InputMask"
				);

			// The overrides stylesheet follows the base iconpicker stylesheet in the same call.
			// Both start with "~/", so both pass through unchanged.
			AddStyleBundle(bundles, "~/Content/IconPicker",
				"~/js/Plugins/bootstrap-iconpicker/dist/css/bootstrap-iconpicker.css",
				"~/js/Plugins.overrides/bootstrap-iconpicker/bootstrap-iconpicker.overrides.css"
				);

			// Summernote
			bundles.Add(new StyleBundle("~/Content/summernote").Include(
				"~/js/Plugins/summernote/dist/summernote.css",
				new CssRewriteUrlTransform()));

			// jQuery UI
			AddStyleBundle(bundles, "~/Content/themes/jquery.ui.SBC/jquery.ui.SBC",
				"~/js/Plugins.overrides/jquery-ui/jquery.ui.SBC.css",
				"~/js/Plugins.overrides/jquery-ui/jquery.ui.SBC.overrides.css");

			// jQuery Mobile theme
			bundles.Add(new StyleBundle("~/Content/themes/jquery.mobile").Include(
				"~/js/Plugins.overrides/jquery-mobile/jquery.mobile.SBC.css",
				new CssRewriteUrlTransform())
				.Include("~/js/Plugins.overrides/jquery-mobile/jquery.mobile.inline-svg-1.4.5.css",
				new CssRewriteUrlTransform())
				.Include("~/js/Plugins.overrides/jquery-mobile/jquery.mobile.structure-1.4.5.css",
				new CssRewriteUrlTransform())
				.Include("~/js/Plugins.overrides/jquery-mobile/sbc.css",
				new CssRewriteUrlTransform())
				);

			// OrderArticle
			AddStyleBundle(bundles, "~/Content/OrderArticle", "OrderArticle.css");

			// Site map
			AddStyleBundle(bundles, "~/Content/SiteMap", new string[] { "SiteCommon.css", "SiteMap.css" });
			// SiteCommon.css is resolved and included here, in ~/Content/SiteMap and in
			// ~/Content/RoverStatus. Each bundle carries its own copy of it.
			AddStyleBundle(bundles, "~/Content/SiteMapPublic", new string[] { "SiteCommon.css", "SiteMapPublic.css" });

			// Notifications
			AddStyleBundle(bundles, "~/Content/ComposeNotificationLookup", new string[] { "ComposeNotificationLookup.css" });

			// About
			AddStyleBundle(bundles, "~/Content/About", "About.css");

			// API
			AddStyleBundle(bundles, "~/Content/API", "APIPromotionHelp.css");

			// Plot Rover Connections
			AddStyleBundle(bundles, "~/Content/ConnectionReports/PlotRoverConnections", new string[] { "PlotRoverConnections.css" });

			// EnterpriseConsumers
			AddStyleBundle(bundles, "~/Content/EnterpriseConsumers", new string[] { "EnterpriseConsumers.css" });

			// Rover Status
			AddStyleBundle(bundles, "~/Content/RoverStatus",
				new string[] { "RoverStatusCommon.css", "RoverStatusLogEvent.css",  "SiteCommon.css" });

			#endregion
		}

		/// <summary>
		/// Builds one StyleBundle at virtualPath from the given files and adds it to bundles.
		/// virtualPaths may be empty, in which case the bundle has no files. Passing null as the
		/// whole array makes Select throw ArgumentNullException, and a null entry throws when
		/// StartsWith is called on it.
		/// </summary>
		private static void AddStyleBundle(BundleCollection bundles, String virtualPath, params string[] virtualPaths)
		{
			// Each entry is checked for the "~/" prefix. "~/js/Plugins/slickgrid/slick.grid.css"
			// is kept as is, while "About.css" goes through UrlExtensions.GetVirtualContentPath(x,
			// "") and its result is used in its place. Entry order is preserved, and ToArray gives
			// Include a fixed array rather than a deferred query.
			var virtualPathInArray = virtualPaths.Select(x => x.StartsWith("~/") ? x : UrlExtensions.GetVirtualContentPath(x, "")).ToArray();
			// The resolved array goes into a single Include call without any item transform. None
			// of the files added through this helper get CssRewriteUrlTransform.
			bundles.Add(new StyleBundle(virtualPath).Include(virtualPathInArray));
		}
	}

	#endregion
}
