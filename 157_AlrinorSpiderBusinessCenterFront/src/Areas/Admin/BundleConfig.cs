/*
 * Registers the Admin area's CSS and JavaScript bundles in the BundleCollection passed in.
 * RegisterBundles makes one call per page name, and nearly every call goes through
 * RegisterAreaBundle. That helper adds a style bundle under "~/Styles/Admin/" and a script bundle
 * under "~/Scripts/Admin/" with the same name appended, so each name yields a pair even when one
 * file list is empty. The one exception is "~/bundles/UserSubscriptions", which is added directly
 * as a lone script bundle. Many files, such as the lookup scripts and shared stylesheets, appear
 * in several bundles, so editing one file changes every page bundle that lists it.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Optimization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin
{
    /// <summary>
    /// Static holder with no fields; all state lives in the collection handed to RegisterBundles.
    /// </summary>
    internal static class BundleConfig
    {
        /// <summary>
        /// Each call passes the full set of bundles to Add again, so calling it twice on the same
        /// collection repeats every registration.
        /// </summary>
        internal static void RegisterBundles(BundleCollection bundles)
        {
            // Example of the naming: this call yields "~/Styles/Admin/SystemPanel/LoadClmDetails"
            // with one stylesheet and "~/Scripts/Admin/SystemPanel/LoadClmDetails" with three
            // scripts, with Clm.Helpers.js listed before Clm.js.
            RegisterAreaBundle(bundles, "SystemPanel/LoadClmDetails", new [] { "~/css/Admin/SystemPanel.css" }, new [] { "~/js/Admin/SystemPanel/Clm.Helpers.js", "~/js/Admin/SystemPanel/Clm.js", "~/js/Admin/SystemPanel/CockpitIcons.js" });
            // The stylesheet here sits one folder deeper than the LoadClmDetails sheet, under
            // css/Admin/SystemPanel/.
            RegisterAreaBundle(bundles, "SystemPanel/OverConsumption", new [] { "~/css/Admin/SystemPanel/OverConsumption.css" }, new [] { "~/js/Admin/SystemPanel/OverConsumption.js" });

            // With an empty style array, a style bundle named
            // "~/Styles/Admin/IndividualUsers/AddUser" is still added, holding no files.
            // CheckConnectivity.js is also listed by UserDetails and SystemSettings/Index.
            RegisterAreaBundle(bundles, "IndividualUsers/AddUser", System.Array.Empty<string>(), new [] { "~/js/Admin/Shared/CheckConnectivity.js", "~/js/Admin/IndividualUsers/AddUser.js" });
            RegisterAreaBundle(bundles, "IndividualUsers/Credentials", System.Array.Empty<string>(), new [] { "~/js/Admin/IndividualUsers/Credentials.js" });
            // Shared.js follows IndividualUsers.js here but precedes EditUser.js in UserDetails,
            // so the two pages list the shared file in different positions.
            RegisterAreaBundle(bundles, "IndividualUsers/Index", System.Array.Empty<string>(), new [] { "~/js/Admin/IndividualUsers/IndividualUsers.js", "~/js/Admin/IndividualUsers/Shared.js" });
            // This is the largest IndividualUsers bundle. It also pulls in ConnectionReport.js and
            // XlsExport.js, the same pair used by Reports/ConnectionReport, along with
            // UsageReports.css, which that report bundle lists too.
            RegisterAreaBundle(bundles, "IndividualUsers/UserDetails", new []
            {
                "~/css/Admin/IndividualUsers/EditUser.css",
                "~/css/RoverErrorLogs.css",
                "~/css/Admin/IndividualUsers/UsageReports.css",
                "~/css/Admin/IndividualUsers/UserSubscriptions.css",
                "~/css/SubscriptionsCommon.css"
            }, new []
            {
                "~/js/Admin/Shared/CheckConnectivity.js",
                "~/js/Admin/IndividualUsers/Shared.js",
                "~/js/Admin/IndividualUsers/EditUser.js",
                "~/js/Admin/Reports/ConnectionReport.js",
                "~/js/Shared/XlsExport.js"
            });

            // Added directly rather than through RegisterAreaBundle, so it lives under
            // "~/bundles/" instead of "~/Scripts/Admin/" and has no matching style bundle. Its
            // stylesheets, UserSubscriptions.css and SubscriptionsCommon.css, are listed in the
            // UserDetails style bundle instead.
            bundles.Add(new ScriptBundle("~/bundles/UserSubscriptions").Include(
                "~/js/Admin/IndividualUsers/UserSubscriptions.js",
                "~/js/Shared/SubscriptionsCommon.js"
            ));

            // Script-only page; its style bundle is registered empty.
            RegisterAreaBundle(bundles, "Devices/Index", System.Array.Empty<string>(), new [] { "~/js/Admin/Devices/Devices.js" });

            // Dashboard.js is listed before DashboardCommon.js. The trailing comma after the last
            // entry is legal C# array syntax and adds no element.
            RegisterAreaBundle(bundles, "Dashboard/Index", new []
            {
                "~/css/Admin/Dashboard/Index.css"
            }, new []
            {
                "~/js/Admin/Dashboard/Dashboard.js",
                "~/js/Admin/Dashboard/DashboardCommon.js",
            });

            // Reuses the Dashboard Index.css plus its own sheet, and takes only
            // DashboardCommon.js, not Dashboard.js.
            RegisterAreaBundle(bundles, "Dashboard/PdfPreview", new []
            {
                "~/css/Admin/Dashboard/Index.css",
                "~/css/Admin/Dashboard/PdfPreview.css"
            }, new []
            {
                "~/js/Admin/Dashboard/DashboardCommon.js",
            });

            // DCHandler.js and UserGroupUsersLookup.js are both listed in UserGroups/Edit as well,
            // and the lookup file also appears in Details.
            RegisterAreaBundle(bundles, "UserGroups/Add", System.Array.Empty<string>(), new [] { "~/js/Admin/UserGroups/DCHandler.js", "~/js/Admin/UserGroups/UserGroupUsersLookup.js" });
            // Borrows UserSubscriptions.css from the IndividualUsers folder rather than a
            // UserGroups sheet.
            RegisterAreaBundle(bundles, "UserGroups/Details", new []
            {
                "~/css/Admin/IndividualUsers/UserSubscriptions.css",
            }, new []
            {
                "~/js/Admin/UserGroups/UserGroupDetails.js",
                "~/js/Admin/UserGroups/UserGroupUsersLookup.js"
            });
            // Edit combines the two Add scripts with EditUserGroup.js and
            // UserGroupSubscriptions.js, and uses the same stylesheet as Details.
            RegisterAreaBundle(bundles, "UserGroups/Edit", new []
            {
                "~/css/Admin/IndividualUsers/UserSubscriptions.css"
            }, new []
            {
                "~/js/Admin/UserGroups/DCHandler.js",
                "~/js/Admin/UserGroups/UserGroupUsersLookup.js",
                "~/js/Admin/UserGroups/EditUserGroup.js",
                "~/js/Admin/UserGroups/UserGroupSubscriptions.js"
            });
            RegisterAreaBundle(bundles, "UserGroups/Index", System.Array.Empty<string>(), new [] { "~/js/Admin/UserGroups/UserGroups.js" });

            // Add, Details and Edit for regions all share Regions.css and each take a single page
            // script.
            RegisterAreaBundle(bundles, "Regions/Add", new[]
            {
                "~/css/Admin/Regions/Regions.css"
            }, new[]
            {
                "~/js/Admin/Regions/AddRegion.js",
            });
            RegisterAreaBundle(bundles, "Regions/Details", new[]
            {
                "~/css/Admin/Regions/Regions.css"
            }, new[]
            {
                "~/js/Admin/Regions/RegionDetails.js",
            });
            RegisterAreaBundle(bundles, "Regions/Edit", new[]
            {
                "~/css/Admin/Regions/Regions.css"
            }, new[]
            {
                "~/js/Admin/Regions/EditRegion.js",
            });
            // The regions index uses its own Index.css rather than Regions.css.
            RegisterAreaBundle(bundles, "Regions/Index", new[]
            {
                "~/css/Admin/Regions/Index.css"
            }, new[]
            {
                "~/js/Admin/Regions/Index.js",
            });

            RegisterAreaBundle(bundles, "SalesOrg/Index", System.Array.Empty<string>(), new[]
            {
                "~/js/Admin/SalesOrg/Index.js"
            });
            // Edit and Add register identical file lists under different names. Details differs
            // only by using Details.js in place of AddEdit.js. All three take the corporate design
            // files from the Settings folder, which UIPreferences/Index also lists.
            RegisterAreaBundle(bundles, "SalesOrg/Edit", new[]
            {
                "~/css/Admin/Settings/CorporateDesign.css",
            }, new[]
            {
                "~/js/Admin/Settings/_CorporateDesign.js",
                "~/js/Admin/SalesOrg/AddEdit.js",
                "~/js/Admin/SalesOrg/_Packages.js",
            });

            RegisterAreaBundle(bundles, "SalesOrg/Details", new[]
            {
                "~/css/Admin/Settings/CorporateDesign.css",
            }, new[]
            {
                "~/js/Admin/Settings/_CorporateDesign.js",
                "~/js/Admin/SalesOrg/Details.js",
                "~/js/Admin/SalesOrg/_Packages.js",
            });
            RegisterAreaBundle(bundles, "SalesOrg/Add", new[]
            {
                "~/css/Admin/Settings/CorporateDesign.css",
            }, new[]
            {
                "~/js/Admin/Settings/_CorporateDesign.js",
                "~/js/Admin/SalesOrg/AddEdit.js",
                "~/js/Admin/SalesOrg/_Packages.js",
            });

            // Add, Edit and Details share Packages.css and the Restrictions, Products, SalesOrg
            // and SmartRovers scripts; only Add leaves out Subscriptions.js.
            RegisterAreaBundle(bundles, "Packages/Add", new[]
            {
                "~/css/Admin/Packages/Packages.css"
            }, new[]
            {
                "~/js/Admin/Packages/Add.js",
                "~/js/Admin/Packages/Restrictions.js",
                "~/js/Admin/Packages/Products.js",
                "~/js/Admin/Packages/SalesOrg.js",
                "~/js/Admin/Packages/SmartRovers.js"
            });

            // Subscriptions.js is listed first, ahead of Edit.js.
            RegisterAreaBundle(bundles, "Packages/Edit", new[]
            {
                "~/css/Admin/Packages/Packages.css"
            }, new[]
            {
                "~/js/Admin/Packages/Subscriptions.js",
                "~/js/Admin/Packages/Edit.js",
                "~/js/Admin/Packages/Restrictions.js",
                "~/js/Admin/Packages/Products.js",
                "~/js/Admin/Packages/SalesOrg.js",
                "~/js/Admin/Packages/SmartRovers.js"
            });
            RegisterAreaBundle(bundles, "Packages/Index", System.Array.Empty<string>(), new[]
            {
                "~/js/Admin/Packages/Index.js"
            });
            // Same file list as Packages/Edit, except that Details.js replaces Edit.js.
            RegisterAreaBundle(bundles, "Packages/Details", new[]
            {
                "~/css/Admin/Packages/Packages.css"
            }, new[]
            {
                "~/js/Admin/Packages/Subscriptions.js",
                "~/js/Admin/Packages/Details.js",
                "~/js/Admin/Packages/Restrictions.js",
                "~/js/Admin/Packages/Products.js",
                "~/js/Admin/Packages/SalesOrg.js",
                "~/js/Admin/Packages/SmartRovers.js"
            });

            // UserLookup.js and PackageLookup.js are listed in the Add, Details and Edit
            // subscription bundles; PackageLookup.js is also reused by the GroupSubscriptions Add,
            // Details and Edit bundles.
            RegisterAreaBundle(bundles, "Subscriptions/Add", new[]
            {
                "~/css/Admin/Subscriptions/Subscriptions.css"
            }, new[]
            {
                "~/js/Admin/Subscriptions/Add.js",
                "~/js/Admin/Subscriptions/UserLookup.js",
                "~/js/Admin/Subscriptions/PackageLookup.js"
            });
            // Adds the shared SubscriptionsCommon stylesheet and script, the same pair that is
            // otherwise split between the UserDetails style bundle and
            // "~/bundles/UserSubscriptions".
            RegisterAreaBundle(bundles, "Subscriptions/Details", new[]
            {
                "~/css/Admin/Subscriptions/Subscriptions.css",
                "~/css/SubscriptionsCommon.css"
            }, new[]
            {
                "~/js/Admin/Subscriptions/Details.js",
                "~/js/Admin/Subscriptions/UserLookup.js",
                "~/js/Admin/Subscriptions/PackageLookup.js",
                "~/js/Shared/SubscriptionsCommon.js"
            });
            // Edit.css is listed first of the three stylesheets.
            RegisterAreaBundle(bundles, "Subscriptions/Edit", new[]
            {
                "~/css/Admin/Subscriptions/Edit.css",
                "~/css/Admin/Subscriptions/Subscriptions.css",
                "~/css/SubscriptionsCommon.css"
            }, new[]
            {
                "~/js/Admin/Subscriptions/Edit.js",
                "~/js/Admin/Subscriptions/UserLookup.js",
                "~/js/Admin/Subscriptions/PackageLookup.js",
                "~/js/Shared/SubscriptionsCommon.js"
            });
            // Pulls a bulk-action script from the Plugins.sbc datatables folder alongside the page
            // script.
            RegisterAreaBundle(bundles, "Subscriptions/Index", new[]
            {
                "~/css/Admin/Subscriptions/Index.css"
            }, new[]
            {
                "~/js/Admin/Subscriptions/Index.js",
                "~/js/Plugins.sbc/datatables/SbcDataTableBulkAction.js",
            });

            // Follows the Subscriptions pattern but swaps UserLookup.js for UserGroupLookup.js;
            // PackageLookup.js is still taken from the Subscriptions folder.
            RegisterAreaBundle(bundles, "GroupSubscriptions/Add", new[]
            {
                "~/css/Admin/GroupSubscriptions/GroupSubscriptions.css"
            }, new[]
            {
                "~/js/Admin/GroupSubscriptions/Add.js",
                "~/js/Admin/GroupSubscriptions/UserGroupLookup.js",
                "~/js/Admin/Subscriptions/PackageLookup.js"
            });
            // Details and Edit share both stylesheets and differ only in their first script.
            RegisterAreaBundle(bundles, "GroupSubscriptions/Details", new[]
            {
                "~/css/Admin/GroupSubscriptions/EnterpriseConsumptionGraphical.css",
                "~/css/Admin/GroupSubscriptions/GroupSubscriptions.css"
            }, new[]
            {
                "~/js/Admin/GroupSubscriptions/Details.js",
                "~/js/Admin/GroupSubscriptions/UserGroupLookup.js",
                "~/js/Admin/Subscriptions/PackageLookup.js"
            });
            RegisterAreaBundle(bundles, "GroupSubscriptions/Edit", new[]
            {
                "~/css/Admin/GroupSubscriptions/EnterpriseConsumptionGraphical.css",
                "~/css/Admin/GroupSubscriptions/GroupSubscriptions.css"
            }, new[]
            {
                "~/js/Admin/GroupSubscriptions/Edit.js",
                "~/js/Admin/GroupSubscriptions/UserGroupLookup.js",
                "~/js/Admin/Subscriptions/PackageLookup.js"
            });
            RegisterAreaBundle(bundles, "GroupSubscriptions/Index", System.Array.Empty<string>(), new[]
            {
                "~/js/Admin/GroupSubscriptions/Index.js"
            });

            // Dealer Add and Edit share Dealers.css and SoldToCompaniesLookup.js.
            RegisterAreaBundle(bundles, "Dealer/Add", new[]
            {
                "~/css/Admin/Dealers/Dealers.css"
            }, new[]
            {
                "~/js/Admin/Dealers/Add.js",
                "~/js/Admin/Dealers/SoldToCompaniesLookup.js"
            });
            RegisterAreaBundle(bundles, "Dealer/Edit", new[]
            {
                "~/css/Admin/Dealers/Dealers.css"
            }, new[]
            {
                "~/js/Admin/Dealers/Edit.js",
                "~/js/Admin/Dealers/SoldToCompaniesLookup.js"
            });
            // Details lists the lookup script too, but registers no stylesheet.
            RegisterAreaBundle(bundles, "Dealer/Details", System.Array.Empty<string>(), new[]
            {
                "~/js/Admin/Dealers/Details.js",
                "~/js/Admin/Dealers/SoldToCompaniesLookup.js"
            });

            // The Xpos client files come first, with client.vCurrent.js before
            // Client.overrides.js; the same pair also leads SystemSettings/Index and
            // XposUsage/XposUsage. Settings.js is listed after its four section scripts.
            RegisterAreaBundle(bundles, "Xpos/Settings", new[]
            {
                "~/css/Admin/Xpos/Settings.css"
            }, new[]
            {
                "~/js/Xpos/client.vCurrent.js",
                "~/js/Xpos/Client.overrides.js",
                "~/js/Admin/Xpos/Settings.Antennae.js",
                "~/js/Admin/Xpos/Settings.CS.js",
                "~/js/Admin/Xpos/Settings.Sites.js",
                "~/js/Admin/Xpos/Settings.General.js",
                "~/js/Admin/Xpos/Settings.js",
            });
            RegisterAreaBundle(bundles, "Notifications/Index", System.Array.Empty<string>(), new[] { "~/js/Admin/Notifications/Notifications.js" });
            // Log page with one stylesheet and one script.
            RegisterAreaBundle(bundles, "Log/Index", new[]
            {
                "~/css/Admin/Log/Index.css"
            }, new[] { "~/js/Admin/Log/Log.js", });

            // AssignedArticlesForProduct.js is listed in every Products details or edit bundle,
            // but in neither of the two product list bundles.
            RegisterAreaBundle(bundles, "Products/AddOrEditProduct", System.Array.Empty<string>(), new[]
            {
                "~/js/Admin/Products/AddOrEditProduct.js",
                "~/js/Admin/Products/AssignedArticlesForProduct.js"
            });
            // Only the GNSSSpider details page has its own stylesheet among the product detail
            // bundles.
            RegisterAreaBundle(bundles, "Products/GNSSSpiderDetails", new[]
            {
                "~/css/Admin/Products/GNSSSpiderDetails.css",
            }, new[]
            {
                "~/js/Admin/Products/GNSSSpiderDetails.js",
                "~/js/Admin/Products/AssignedArticlesForProduct.js"
            });
            RegisterAreaBundle(bundles, "Products/VariousTypesDetails", System.Array.Empty<string>(), new[]
            {
                "~/js/Admin/Products/VariousTypesDetails.js",
                "~/js/Admin/Products/AssignedArticlesForProduct.js"
            });
            // List page for GNSSSpider products, with one stylesheet and one script.
            RegisterAreaBundle(bundles, "Products/GNSSSpiderProducts", new[]
            {
                "~/css/Admin/Products/GNSSSpiderProducts.css"
            }, new[]
            {
                "~/js/Admin/Products/GNSSSpiderProducts.js",
            });
            // The VariousTypes list page registers no stylesheet.
            RegisterAreaBundle(bundles, "Products/VariousTypesProducts", System.Array.Empty<string>(), new[]
            {
                "~/js/Admin/Products/VariousTypesProducts.js",
            });
            RegisterAreaBundle(bundles, "Products/EditGNSSSpiderDetails", System.Array.Empty<string>(), new[]
            {
                "~/js/Admin/Products/EditGNSSSpiderDetails.js",
                "~/js/Admin/Products/AssignedArticlesForProduct.js"
            });
            RegisterAreaBundle(bundles, "MobileSites/Details", System.Array.Empty<string>(), new[] { "~/js/Admin/MobileSites/Details.js" });
            // Edit and Index for mobile sites each pair one stylesheet with one script; Details
            // has a script only.
            RegisterAreaBundle(bundles, "MobileSites/Edit", new[]
            {
                "~/css/Admin/MobileSites/Edit.css",
            }, new[] { "~/js/Admin/MobileSites/Edit.js" });
            RegisterAreaBundle(bundles, "MobileSites/Index", new[]
            {
                "~/css/Admin/MobileSites/Index.css",
            }, new[] { "~/js/Admin/MobileSites/Index.js" });
            RegisterAreaBundle(bundles, "CustomMenu/Index", System.Array.Empty<string>(), new[] { "~/js/Admin/CustomMenu/Index.js" });
            // Style-only page: the script array is empty, so the script bundle registered under
            // this name holds no files.
            RegisterAreaBundle(bundles, "CustomMenu/CustomMenu", new[]
            {
                "~/css/Admin/CustomMenu/CustomMenu.css",
            }, System.Array.Empty<string>());
            RegisterAreaBundle(bundles, "RegistrationForm/Index", System.Array.Empty<string>(), new[] { "~/js/Admin/RegistrationForm/RegistrationForm.js" });
            // Uses the same report scripts as IndividualUsers/UserDetails, with only the usage
            // report stylesheet.
            RegisterAreaBundle(bundles, "Reports/ConnectionReport", new[]
            {
                "~/css/Admin/IndividualUsers/UsageReports.css",
            }, new[]
            {
                "~/js/Admin/Reports/ConnectionReport.js",
                "~/js/Shared/XlsExport.js"
            });
            // Settings.js is listed after the Xpos client pair and CheckConnectivity.js, and
            // before the four SystemSettings section scripts.
            RegisterAreaBundle(bundles, "SystemSettings/Index", new[]
            {
                "~/css/Admin/Settings/Index.css"
            }, new[]
            {
                "~/js/Xpos/client.vCurrent.js",
                "~/js/Xpos/Client.overrides.js",
                "~/js/Admin/Shared/CheckConnectivity.js",
                "~/js/Admin/Settings/Settings.js",
                "~/js/Admin/Settings/SystemSettings.general.js",
                "~/js/Admin/Settings/SystemSettings.notification.js",
                "~/js/Admin/Settings/SystemSettings.infrastructure.js",
                "~/js/Admin/Settings/SystemSettings.singlesignon.js"
            });
            // Shares Index.css and Settings.js with SystemSettings/Index, and the corporate design
            // pair with the SalesOrg pages.
            RegisterAreaBundle(bundles, "UIPreferences/Index", new []
            {
                "~/css/Admin/Settings/Index.css",
                "~/css/Admin/Settings/CorporateDesign.css",
            }, new []
            {
                "~/js/Admin/Settings/_CorporateDesign.js",
                "~/js/Admin/Settings/Settings.js",
                "~/js/Admin/Settings/UIPreferencesSettings.documents.js",
                "~/js/Admin/Settings/UIPreferencesSettings.map.js",
                "~/js/Admin/Settings/UIPreferencesSettings.threshold.js"
            });

            // Longest script list: the protobuf library comes first, then the RealTime scripts, a
            // leaflet plugin, SiteCommon.js, and finally the two Admin SiteMap scripts.
            RegisterAreaBundle(bundles, "Sitemap/SiteMap", new[]
            {
                "~/css/Admin/SiteMap/SiteMap.css",
            }, new[]
            {
                "~/js/Plugins.manual/protobuf/google-protobuf.js",
                "~/js/RealTime/ProtobufTimestamp.js",
                "~/js/RealTime/LoggingRoverConnectionEvents.js",
                "~/js/RealTime/DataReader.js",
                "~/js/RealTime/RTDMEventSerializer.js",
                "~/js/RealTime/RTDM.js",
                "~/js/Plugins.sbc/leaflet/MultipleCallouts.js",
                "~/js/SiteMap/SiteCommon.js",
                "~/js/Admin/SiteMap/SiteList.js",
                "~/js/Admin/SiteMap/SiteMap.js",
            });
            // The bundle name is used exactly as written, "Sitemap/SitemapEdit", even though the
            // script file is named SiteMapEdit.js.
            RegisterAreaBundle(bundles, "Sitemap/SitemapEdit", System.Array.Empty<string>(), new[] { "~/js/Admin/SiteMap/SiteMapEdit.js" });
            // Style-only page; its stylesheet sits at the css root rather than under css/Admin.
            RegisterAreaBundle(bundles, "Shop/Index", new[] { "~/css/Shop.css" }, System.Array.Empty<string>());

            // After the Xpos client pair, XposUsage.js is listed before the three data usage
            // scripts.
            RegisterAreaBundle(bundles, "XposUsage/XposUsage", new[] { "~/css/Admin/XposUsage/XposUsage.css" },
                new[] {
                    "~/js/Xpos/client.vCurrent.js",
                    "~/js/Xpos/Client.overrides.js",
                    "~/js/Admin/XposUsage/XposUsage.js",
                    "~/js/Admin/XposUsage/RinexDataUsage.js",
                    "~/js/Admin/XposUsage/ComputationDataUsage.js",
                    "~/js/Admin/XposUsage/TransformationDataUsage.js"
                });
        }

        #region private methods 
        /// <summary>
        /// Builds both bundle paths by plain string concatenation with no separator added, so a
        /// name starting with "/" would produce a double slash.
        /// </summary>
        private static void RegisterAreaBundle(BundleCollection bundles, string name, string[] styles, string[] scripts)
        {
            // For every name, the style bundle is added before the script bundle.
            bundles.Add(new StyleBundle("~/Styles/Admin/" + name).Include(styles));
            // Same name after the script prefix; for example, "Log/Index" gives
            // "~/Scripts/Admin/Log/Index".
            bundles.Add(new ScriptBundle("~/Scripts/Admin/" + name).Include(scripts));
        }
        #endregion
    }
}
