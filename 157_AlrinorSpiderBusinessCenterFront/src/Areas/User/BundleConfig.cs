/*
 * Registers the User area's script and style bundles: RegisterBundles takes a BundleCollection
 * from its caller and adds each bundle under a virtual path, naming the source files it combines.
 * No state is kept here beyond what is added to that collection. The same source file is freely
 * reused across bundles, so editing a shared script such as SiteCommon.js or FileReader.js affects
 * every bundle that lists it.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Optimization;
using Alrinor.Spider.BusinessCenter.Frontend.Optimization.Transformation;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User
{
    internal static class BundleConfig
    {
        /// <summary>
        /// Adds 15 script bundles and 12 style bundles; within each bundle the files appear in the
        /// order the Include arguments list them.
        /// </summary>
        internal static void RegisterBundles(BundleCollection bundles)
        {
            // The shared connectivity check is listed ahead of the page script, here and in the
            // consumer details bundle below.
            bundles.Add(new ScriptBundle("~/bundles/User/UserDetails")
                .Include("~/js/Shared/CheckConnectivity.js",
                         "~/js/User/IndividualUsers/UserDetails.js"));

            bundles.Add(new ScriptBundle("~/bundles/User/ConsumerDetails")
                .Include("~/js/Shared/CheckConnectivity.js",
                          "~/js/User/IndividualUsers/ConsumerDetails.js"));

            // Unlike the bundles above, the shared subscription script comes after the
            // page-specific script.
            bundles.Add(new ScriptBundle("~/bundles/User/UserSubscriptions")
                .Include("~/js/User/IndividualUsers/UserSubscriptions.js",
                        "~/js/Shared/SubscriptionsCommon.js"));

            // The map callout plugin and SiteCommon.js are listed before the RINEX request
            // scripts; the same pair also opens the coordinate computation and transformation
            // request bundles.
            bundles.Add(new ScriptBundle("~/bundles/RinexRequest")
                .Include("~/js/Plugins.sbc/leaflet/MultipleCallouts.js",
                         "~/js/SiteMap/SiteCommon.js",
                         "~/js/User/Rinex/RinexRequest.js",
                         "~/js/User/Rinex/RinexRequestConfirmation.js"));

            // FileReader.js is paired with the parser here and reused in the transformation
            // request bundle.
            bundles.Add(new ScriptBundle("~/bundles/RinexParser")
                .Include("~/js/User/Rinex/FileReader.js",
                         "~/js/User/Rinex/RinexParser.js"));

            bundles.Add(new ScriptBundle("~/bundles/CoordinateComputationRequest")
                .Include("~/js/Plugins.sbc/leaflet/MultipleCallouts.js",
                         "~/js/SiteMap/SiteCommon.js",
                         "~/js/User/Xpos/RinexFileValidations.js",
                         "~/js/User/Xpos/RinexFileList.js",
                         "~/js/User/Xpos/ComputationRequest.js"));

            bundles.Add(new ScriptBundle("~/bundles/TransformationRequest")
                .Include("~/js/Plugins.sbc/leaflet/MultipleCallouts.js",
                         "~/js/SiteMap/SiteCommon.js",
                         "~/js/User/Xpos/TransformationRequest.js",
                         "~/js/User/Rinex/FileReader.js",
                         "~/js/User/Xpos/CoordinateFileParser.js",
                         "~/js/User/Xpos/CoordinatePointList.js"));

            // Collects every result script in one bundle, including
            // CoordinateComputationCommon.js, which the report bundle below also includes.
            bundles.Add(new ScriptBundle("~/bundles/Result")
                .Include("~/js/User/Rinex/Result.js",
                         "~/js/User/Rinex/RinexResult.js",
                         "~/js/User/Rinex/XposAjaxFileDownload.js",
                         "~/js/User/Rinex/XposFileDownloadCommon.js",
                         "~/js/User/Rinex/CoordinateComputationCommon.js",
                         "~/js/User/Rinex/CoordinateComputationResult.js",
                         "~/js/User/Rinex/VRinexResults.js",
                         "~/js/User/Rinex/TransformationResults.js"
                ));

            bundles.Add(new ScriptBundle("~/bundles/CoordinateComputationReport")
                .Include("~/js/User/Rinex/CoordinateComputationCommon.js",
                         "~/js/User/Rinex/CoordinateComputationReport.js"));

            // The usage report script is bundled with the shared XlsExport.js.
            bundles.Add(new ScriptBundle("~/bundles/UsageReports")
                .Include("~/js/User/UsageReports/UsageReports.js",
                         "~/js/Shared/XlsExport.js"));

            bundles.Add(new ScriptBundle("~/bundles/DisplayDetailedConnectionLog")
                .Include("~/js/User/UsageReports/DisplayDetailedConnectionLog.js"));

            bundles.Add(new ScriptBundle("~/bundles/StatusLogs")
                .Include("~/js/Shared/RoverErrorLogs.js"));

            bundles.Add(new ScriptBundle("~/bundles/User/Contact")
                .Include("~/js/User/Notifications/Contact.js"));

            bundles.Add(new ScriptBundle("~/bundles/User/Register")
                .Include("~/js/User/Register/Register.js"));

            // Style bundles below are keyed by paths whose prefixes vary between
            // ~/Content/User/..., ~/Content/Areas/User/... and ~/Areas/User/...; each path string
            // is the bundle's key exactly as written.
            bundles.Add(new StyleBundle("~/Content/User/UserSubscriptions")
                .Include("~/css/User/UserSubscriptions.css",
                         "~/css/SubscriptionsCommon.css"));

            bundles.Add(new StyleBundle("~/Content/Areas/User/RinexRequest")
                .Include("~/css/SiteCommon.css",
                         "~/css/User/RinexRequest.css"));

            // Built with two Include calls so that CssRewriteUrlTransform is applied only to
            // RinexResult.css, not to SiteCommon.css.
            bundles.Add(new StyleBundle("~/Areas/User/Content/Result")
                .Include("~/css/SiteCommon.css")
                .Include("~/css/User/RinexResult.css", new CssRewriteUrlTransform()));

            // CoordinateRequestsCommon.css is shared with the transformation request style bundle,
            // and SiteCommon.css comes first in both.
            bundles.Add(new StyleBundle("~/Content/Areas/User/CoordinateComputationRequest")
                .Include("~/css/SiteCommon.css",
                         "~/css/User/CoordinateRequestsCommon.css",
                         "~/css/User/CoordinateComputationRequest.css"));

            bundles.Add(new StyleBundle("~/Content/Areas/User/CoordinateComputationReport")
                .Include("~/css/User/CoordinateComputationReport.css"));

            bundles.Add(new StyleBundle("~/Content/Areas/User/TransformationRequest")
                .Include("~/css/SiteCommon.css",
                         "~/css/User/CoordinateRequestsCommon.css",
                         "~/css/User/TransformationRequest.css"));

            bundles.Add(new StyleBundle("~/Areas/User/Content/UsageReports")
                .Include("~/css/User/UsageReports.css"));

            bundles.Add(new StyleBundle("~/Areas/User/Content/DisplayDetailedConnectionLog")
                .Include("~/css/User/DisplayDetailedConnectionLog.css"));

            bundles.Add(new StyleBundle("~/Areas/User/Content/Contact")
                .Include("~/css/User/Contact.css"));

            // Pulls both stylesheets from the css root rather than the User folder.
            bundles.Add(new StyleBundle("~/Areas/User/Content/Register")
                .Include("~/css/Login.css",
                         "~/css/Register.css"));

            bundles.Add(new StyleBundle("~/Areas/User/Shop")
                .Include("~/css/Shop.css"));

            bundles.Add(new StyleBundle("~/Areas/User/UserDetails")
                .Include("~/css/User/UserDetails.css"));

            // Registered last, after the style bundles; its only file comes from the shared js
            // folder.
            bundles.Add(new ScriptBundle("~/bundles/ConnectionDetails")
                .Include("~/js/Shared/ConnectionDetails.js"));
        }
    }
}
