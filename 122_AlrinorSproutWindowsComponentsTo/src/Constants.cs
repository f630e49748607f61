/*
 * Holds string constants that the tool managers look up by name. Entries that alias another type's
 * constant keep that value, so both names always match.
 */
namespace Alrinor.Sprout.Windows.Components.Tools
{
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// Names this part's managers share: GNSS data provider ids, the typed-data keys of their sign-in, pane and docking keys, cache and
    /// setting keys, image keys and global catalog ids.
    /// </summary>
    internal static class Constants
    {
        public const string GNSSSMARTNET_ID = "SmartNetServices";

        public const string GNSSSMARTNET_ON_PREMISE_ID = "SmartNetServicesOnPremise";

        public const string GNSSLEICAGEOOFFICE_ID = "GeoOffice";

        /// <summary>
        /// These four strings are key names for sign-in data, not the credentials themselves.
        /// </summary>
        public const string GNSSSMARTNET_USERNAME = "GNSSSmartNetUserName";

        public const string GNSSSMARTNET_PASSWORD = "GNSSSmartNetPassword";

        public const string GNSSONPREMISES_USERNAME = "GNSSOnPremisesUserName";

        public const string GNSSONPREMISES_PASSWORD = "GNSSOnPremisesPassword";

        public const string DOWNLOADGNSS_PANE_ID = "DownloadGNSSPane";

        /// <summary>
        /// Aliases the shared docking key, so the manager docks under the same key as other code
        /// that reads DockingKeys.
        /// </summary>
        public const string GNSSManagerDockingKey = DockingKeys.GNSSManagerDocking;

        public const string GNSSManagerPropertyGridKey = "GNSSManagerPropertyGrid";

        public const string GNSSManagerToolViewkey = "GNSSManagerToolView";

        public const string CACHE_GNSS_MANAGER_DOWNLOAD_PATH_DISPLAYED = "GNSSManagerDownloadPathDisplayed";

        /// <summary>
        /// Aliases the global catalog id, so this part and the catalog agree on the coordinate
        /// systems catalog.
        /// </summary>
        public const string GlobalCoordinateSystemsCatalogId = GlobalCatalogId.CoordinateSystems;

        public const string ResetGlobalCatalogRequest = "ResetGlobalCatalogRequest";

        public const string IMG_FILE_TEXT = "FileText";

        /// <summary>
        /// This module name and the key name below together identify the regional data download
        /// location setting.
        /// </summary>
        public const string ApplicationSettingRegionalDataModuleNameKey = "RegionalData";

        public const string ApplicationSettingRegionalDataDownloadLocationKeyName = "DownloadLocation";

        /// <summary>
        /// Image keys of the coordinate system components' usage.
        /// </summary>
        public static class ResourceKeys
        {
            /// <summary>
            /// There is one image key for each of the four usage kinds.
            /// </summary>
            public const string Embedded = "CoordinateSystemComponentEmbedded";

            public const string Predefined = "CoordinateSystemComponentPredefined";

            public const string Linked = "CoordinateSystemComponentLinked";

            public const string User = "CoordinateSystemComponentUser";
        }
    }
}
