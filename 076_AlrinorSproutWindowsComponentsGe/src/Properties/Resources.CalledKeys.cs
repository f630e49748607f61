/*
 * Adds localized strings to Resources as static read-only properties. Each getter looks up its key
 * through the shared ResourceManager with resourceCulture on every read. Nothing is cached here,
 * so a culture change takes effect on the next read. ResourceManager.GetString returns null when
 * the key is missing from every resource set it searches.
 */
namespace Alrinor.Sprout.Windows.Components.Geospatial.Properties
{
    /// <summary>
    /// Texts and keys this part's view models and commands read that the generated class lacks.
    /// </summary>
    public partial class Resources
    {
        /// <summary>
        /// Property name and lookup key are separate literals. Renaming the property leaves the key
        /// alone, but editing the key string without the resource entry makes the property return
        /// null.
        /// </summary>
        public static string ArcGISMapImageServiceViewModel_ArcGISMapImageServiceViewModel_MessageBusy => ResourceManager.GetString("ArcGISMapImageServiceViewModel_ArcGISMapImageServiceViewModel_MessageBusy", resourceCulture);

        public static string ArcGISMapImageServiceViewModel_ServiceKind => ResourceManager.GetString("ArcGISMapImageServiceViewModel_ServiceKind", resourceCulture);

        /// <summary>
        /// ResourceManager matches keys case-sensitively unless its IgnoreCase is set, so this
        /// upper-case key must keep its exact spelling.
        /// </summary>
        public static string CLIP_AND_SAVE_GEOTIFF_BACKGROUND_COLOR => ResourceManager.GetString("CLIP_AND_SAVE_GEOTIFF_BACKGROUND_COLOR", resourceCulture);

        public static string ClipAndSaveViewModel_Failed_to_clip_and_save_image => ResourceManager.GetString("ClipAndSaveViewModel_Failed_to_clip_and_save_image", resourceCulture);

        public static string Command_SaveAsArcGISOnlineMap => ResourceManager.GetString("Command_SaveAsArcGISOnlineMap", resourceCulture);

        public static string CommonText_Connecting_Busy => ResourceManager.GetString("CommonText_Connecting_Busy", resourceCulture);

        public static string ConnectingToServer => ResourceManager.GetString("ConnectingToServer", resourceCulture);

        public static string DefaultSatelliteMapServicesSearchQuery => ResourceManager.GetString("DefaultSatelliteMapServicesSearchQuery", resourceCulture);

        /// <summary>
        /// Each Download_ state is its own entry. Adding a state means adding both a property here
        /// and an entry in the resource file.
        /// </summary>
        public static string Download_Cancelled => ResourceManager.GetString("Download_Cancelled", resourceCulture);

        public static string Download_Downloaded => ResourceManager.GetString("Download_Downloaded", resourceCulture);

        public static string Download_Downloading => ResourceManager.GetString("Download_Downloading", resourceCulture);

        public static string Download_Error => ResourceManager.GetString("Download_Error", resourceCulture);

        public static string Download_Request => ResourceManager.GetString("Download_Request", resourceCulture);

        public static string Instrument => ResourceManager.GetString("Instrument", resourceCulture);

        public static string MapServiceImage_WmtsLayer => ResourceManager.GetString("MapServiceImage_WmtsLayer", resourceCulture);

        /// <summary>
        /// The key is a plain resource name like the others. Whatever text the entry holds for the
        /// current culture is returned as it is, without formatting.
        /// </summary>
        public static string MapService_WMTS_Key => ResourceManager.GetString("MapService_WMTS_Key", resourceCulture);

        public static string Menu_ClipAndSave => ResourceManager.GetString("Menu_ClipAndSave", resourceCulture);

        public static string Menu_ShowCatalogueServices => ResourceManager.GetString("Menu_ShowCatalogueServices", resourceCulture);

        public static string Menu_ShowDataAttributeTable => ResourceManager.GetString("Menu_ShowDataAttributeTable", resourceCulture);

        public static string Menu_ShowWebFeatureServiceManager => ResourceManager.GetString("Menu_ShowWebFeatureServiceManager", resourceCulture);

        public static string Menu_ShowWebServiceFeatureInfo => ResourceManager.GetString("Menu_ShowWebServiceFeatureInfo", resourceCulture);

        public static string Message_Connecting => ResourceManager.GetString("Message_Connecting", resourceCulture);

        public static string OnlyWgs84CRSs => ResourceManager.GetString("OnlyWgs84CRSs", resourceCulture);

        public static string ServiceUnavailable_Message => ResourceManager.GetString("ServiceUnavailable_Message", resourceCulture);

        public static string WebFeatureService_Kind => ResourceManager.GetString("WebFeatureService_Kind", resourceCulture);

        public static string WebImageViewModel_ImageFormatString => ResourceManager.GetString("WebImageViewModel_ImageFormatString", resourceCulture);

        public static string WebImageViewModel_ImageKeyPrefix => ResourceManager.GetString("WebImageViewModel_ImageKeyPrefix", resourceCulture);

        public static string WebMapService_Kind => ResourceManager.GetString("WebMapService_Kind", resourceCulture);

        /// <summary>
        /// Both the identifier and the key use Cyrillic letters, and the key must match the
        /// resource entry character for character.
        /// </summary>
        public static string БазоваКарта => ResourceManager.GetString("БазоваКарта", resourceCulture);

        /// <summary>Menu labels (the feature-info tool's context menu).</summary>
        public static class Labels
        {
            /// <summary>
            /// Unlike the outer properties, the key carries a Labels_ prefix that the property name
            /// lacks, so the entry must be stored as Labels_Clear.
            /// </summary>
            public static string Clear => ResourceManager.GetString("Labels_Clear", resourceCulture);
        }
    }
}
