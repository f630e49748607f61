/*
 * Supplies fixed licence texts as static getters, each returning a literal: the feature names
 * licences are checked out under, a display name for each, and a message format.
 * LicenseCheckoutException fills that format with a feature's display name, or with its name when
 * the display name is null.
 */
namespace Alrinor.Sprout.Licensing.Properties
{
    /// <summary>
    /// Licence feature names (as the licence server knows them) and their display names.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// There are nine feature names. The display names below follow in the same order and with
        /// the same suffix, so each name is paired with its display text by that suffix.
        /// </summary>
        internal static string Feature_Maintenance { get { return "infp_maintenance"; } }
        internal static string Feature_ImportExport_SmartWorx { get { return "infp_importexport_smartworx"; } }
        internal static string Feature_Adjustment3D { get { return "infp_adjustment_3d"; } }
        internal static string Feature_SurfaceVolumes { get { return "infp_surface_volumes"; } }
        internal static string Feature_Processing_TPS { get { return "infp_processing_tps"; } }
        internal static string Feature_Base { get { return "infp_base"; } }
        internal static string Feature_Adjustment1D { get { return "infp_adjustment_1d"; } }
        internal static string Feature_Scanning { get { return "infp_scanning"; } }
        internal static string Feature_ImportExport_LandXML { get { return "infp_importexport_landxml"; } }

        /// <summary>
        /// Display names are the human-readable texts, for example the ones shown in the check-out
        /// failure message.
        /// </summary>
        internal static string FeatureDisplayName_Maintenance { get { return "Maintenance"; } }
        internal static string FeatureDisplayName_ImportExport_SmartWorx { get { return "Import/Export SmartWorx"; } }
        internal static string FeatureDisplayName_Adjustment3D { get { return "Adjustment 3D"; } }
        internal static string FeatureDisplayName_SurfaceVolumes { get { return "Surfaces and Volumes"; } }
        internal static string FeatureDisplayName_Processing_TPS { get { return "TPS Processing"; } }
        internal static string FeatureDisplayName_Base { get { return "Base"; } }
        internal static string FeatureDisplayName_Adjustment1D { get { return "Adjustment 1D"; } }
        internal static string FeatureDisplayName_Scanning { get { return "Scanning"; } }
        internal static string FeatureDisplayName_ImportExport_LandXML { get { return "Import/Export LandXML"; } }

        /// <summary>{0} is the feature's display name.</summary>
        internal static string LicenseCheckoutFailed { get { return "No licence could be checked out for the feature '{0}'."; } }
    }
}
