/*
 * Supplies fixed English texts for the licence feature display names and the log messages as
 * read-only properties, each returning a string literal with no resource lookup, so the text never
 * changes with the current culture.
 */
namespace Alrinor.Sprout.Branding.Properties
{
    /// <summary>
    /// Texts of the branding assembly: the display names of the licence features and log messages.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The feature names are plain labels with no placeholders, so callers can show them
        /// directly.
        /// </summary>
        internal static string Feature_Infinity_Maintenance { get { return "Maintenance"; } }
        internal static string Feature_Infinity_Adjustment3D { get { return "Adjustment 3D"; } }
        internal static string Feature_Infinity_Adjustment1D { get { return "Adjustment 1D"; } }
        internal static string Feature_Infinity_SurfaceVolumes { get { return "Surfaces and Volumes"; } }
        internal static string Feature_Infinity_Photogrammetry { get { return "Photogrammetry"; } }
        internal static string Feature_Infinity_Processing_TPS { get { return "TPS Processing"; } }
        internal static string Feature_Infinity_Processing_Level { get { return "Level Processing"; } }
        internal static string Feature_Infinity_Base { get { return "Base"; } }
        internal static string Feature_Infinity_Infrastructure { get { return "Infrastructure"; } }
        internal static string Feature_Infinity_Scanning { get { return "Scanning"; } }
        /// <summary>
        /// The two GNSS names share a prefix and differ only in the bracketed frequency suffix.
        /// </summary>
        internal static string Feature_Infinity_GNSS_Dual { get { return "GNSS Processing (dual frequency)"; } }
        internal static string Feature_Infinity_GNSS_Single { get { return "GNSS Processing (single frequency)"; } }
        internal static string Feature_Infinity_Imaging { get { return "Imaging"; } }

        /// <summary>
        /// This message has no format placeholder, so it can be logged without string.Format.
        /// </summary>
        internal static string Log_FOLDER_USER_MODE { get { return "The user mode setting could not be read; the shared folders are used."; } }

        /// <summary>{0} is the image URI.</summary>
        internal static string Log_NO_BRANDING_LOADED { get { return "No branding image could be loaded from '{0}'."; } }
    }
}
