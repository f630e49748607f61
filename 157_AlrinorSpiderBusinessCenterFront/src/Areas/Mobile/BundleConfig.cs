/*
 * Registers the mobile area's CSS and JavaScript bundles under fixed virtual paths, which the
 * pages then use to pull in their assets. RegisterBundles first adds two shared style bundles,
 * then calls RegisterAreaBundle once per page to add a matching style and script pair, and ends
 * with one standalone script bundle. Each page pair is keyed by a "Controller/Action"-style name,
 * so renaming a page means changing its name here as well.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Optimization;
using Alrinor.Spider.BusinessCenter.Frontend.Optimization.Transformation;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Mobile
{
    static class BundleConfig
    {
        internal static void RegisterBundles(Alrinor.Spider.BusinessCenter.Frontend.Optimization.BundleCollection bundles)
        {
            //Please Put the common Scripts in Frontend.BundleConfig file, not here.

            #region Area: Shared

            // CSS Common
            bundles.Add(new StyleBundle("~/Styles/Mobile/css")
                .Include("~/css/Icons.css")
                .Include("~/css/Mobile/Site.css", new CssRewriteUrlTransform())
                .Include("~/css/Fonts/icomoon.css", new CssRewriteUrlTransform())
                .Include("~/css/SBC/icomoon.css", new CssRewriteUrlTransform())
                .Include("~/css/Mobile/TableStyles.css", new CssRewriteUrlTransform()));

            // CSS for non responsive view
            bundles.Add(new StyleBundle("~/Styles/Mobile/SBCTabStyles")
                .Include("~/css/Mobile/SBCTabStyles.css"));

            #endregion

            // An empty script array still registers a bundle. This page therefore gets a script
            // bundle with no files in it, so a reference to its script path still resolves.
            RegisterAreaBundle(bundles, "Account/MySubscriptions",
                new[]
                {
                    "~/css/Mobile/SubscriptionConsumptionGraphical.css"
                },
                new string[] { });

            RegisterAreaBundle(bundles, "Account/LoginDetails",
                new[]
                {
                    "~/css/Mobile/LoginDetails.css"

                },
                new[]
                {
                    "~/js/Shared/CheckConnectivity.js",
                    "~/js/Mobile/Account/LoginDetails.js"

                });

            RegisterAreaBundle(bundles, "Account/Register",
                new[]
                {
                    "~/css/Mobile/Site2.css",
                    "~/css/Mobile/Register.css",

                },
                new[]
                {
                    "~/js/Mobile/Account/Register.js"
                });

            // Area: Mobile
            // Page: MyProfile
            RegisterAreaBundle(bundles, "IndividualUsers/MyProfile",
                    new[]
                    {
                        "~/css/Mobile/UserDetailsMobile.css"
                    },
                    new[]
                    {
                        "~/js/Shared/Commons.js",
                        "~/js/Mobile/Shared/NotificationBoxes.js"
                    });

            // This is the reverse case: the style bundle is registered with no files, and only the
            // script bundle has content.
            RegisterAreaBundle(bundles, "Notifications/MobileContact",
                new string[] { },
                new[]
                {
                    "~/js/Mobile/Notifications/MobileContact.js"
                });

            #region Area: Realtime
            // Area: Realtime
            // Page: SiteMapMobile

            RegisterAreaBundle(bundles, "SiteMap/SiteMapMobile",
                 new[]
                 {
                    "~/css/Mobile/SiteCommon.css",
                    "~/css/Mobile/CardFlipCallout.css",
                    "~/css/Mobile/SiteMapMobile.css"
                 },
                 new[]
                 {
                    "~/js/Plugins.manual/protobuf/google-protobuf.js",
                    "~/js/RealTime/ProtobufTimestamp.js",
                    "~/js/RealTime/LoggingRoverConnectionEvents.js",
                    "~/js/RealTime/DataReader.js",
                    "~/js/RealTime/RTDMEventSerializer.js",
                    "~/js/RealTime/RTDM.js",
                    "~/js/Plugins.sbc/leaflet/MultipleCallouts.js",
                    "~/js/SiteMap/SiteCommon.js",
                    "~/js/Mobile/SiteMap/SiteMapMobile.js"
                 },
                 new[] { new CssRewriteUrlTransform() });

            // This page repeats the SiteMapMobile list, including the protobuf and realtime
            // scripts, and adds files specific to rover status. The shared files appear in the
            // same relative order in both lists.
            RegisterAreaBundle(bundles, "RealTime/RoverStatusMobile",
                 new[]
                 {
                    "~/css/Mobile/SiteCommon.css",
                    "~/css/Mobile/CardFlipCallout.css",
                    "~/css/Mobile/RoverStatusMobile.css"
                 },
                 new[]
                 {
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
                    "~/js/Plugins.sbc/leaflet/MultipleCallouts.js",
                    "~/js/SiteMap/SiteCommon.js",
                    "~/js/RealTime/RoverStatusMap.js",
                    "~/js/Mobile/RealTime/RoverStatusMobile.js"
                 },
                 new[] { new CssRewriteUrlTransform() });
            #endregion

            #region Misc Scripts

            // This bundle sits at "~/bundles/ConnectionDetails", outside the "~/Scripts/Mobile/"
            // prefix that RegisterAreaBundle uses.
            bundles.Add(new ScriptBundle("~/bundles/ConnectionDetails").Include("~/js/Shared/ConnectionDetails.js"));

            #endregion
        }

        /// <summary>
        /// Adds two bundles per call, each with the given name appended to a fixed prefix. For
        /// example, "Account/Register" yields "~/Styles/Mobile/Account/Register" and
        /// "~/Scripts/Mobile/Account/Register". Calling it twice with the same name would add
        /// duplicate paths.
        /// </summary>
        private static void RegisterAreaBundle(
            Alrinor.Spider.BusinessCenter.Frontend.Optimization.BundleCollection bundles,
            string name,
            string[] styles,
            string[] scripts,
            IItemTransform[] styleTransforms = null,
            IItemTransform[] scriptTransforms = null)
        {
            // The styles array and styleTransforms are passed to Include together. Every file in
            // the array therefore gets the same transforms, or none when the argument is null.
            bundles.Add(new StyleBundle("~/Styles/Mobile/" + name)
                .Include(styles, styleTransforms));

            bundles.Add(new ScriptBundle("~/Scripts/Mobile/" + name)
                .Include(scripts, scriptTransforms));
        }
    }
}
