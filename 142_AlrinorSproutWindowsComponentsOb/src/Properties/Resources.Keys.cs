/*
 * Strongly typed accessors for localized texts: each property asks the class's ResourceManager for
 * the string stored under a key equal to the property's name, in resourceCulture. Nothing is
 * cached here, so every read is a fresh lookup, and the properties are independent of each other.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Properties {
    /// <summary>
    /// Texts the callers read that no plain designer piece holds (Resources.HeaderLongitudeToStandardDeviation reads its keys through an obfuscator helper and stays out;
    /// the GNSS processing, imaging category and navigation-path keys are in no designer piece):
    /// looked up under their property names.
    /// </summary>
    public partial class Resources {
        /// <summary>
        /// The key is a literal that must stay equal to the property name; a mismatch still
        /// compiles but finds no resource, and GetString then returns null.
        /// </summary>
        public static string Inspector_Header_Points {
            get {
                // When resourceCulture is null, ResourceManager uses the current UI culture and
                // falls back to the neutral resources if that culture has no entry.
                return ResourceManager.GetString("Inspector_Header_Points", resourceCulture);
            }
        }
        public static string Inspector_Header_StakedPoints {
            get {
                return ResourceManager.GetString("Inspector_Header_StakedPoints", resourceCulture);
            }
        }
        public static string Exception_CutFillMap_CannotBeNullMessage {
            get {
                return ResourceManager.GetString("Exception_CutFillMap_CannotBeNullMessage", resourceCulture);
            }
        }
        public static string Grid_Percentage {
            get {
                return ResourceManager.GetString("Grid_Percentage", resourceCulture);
            }
        }
        /// <summary>
        /// The two time series loading texts and the view type are plain strings; any formatting
        /// placeholders in them are filled by the callers, not here.
        /// </summary>
        public static string TimeSeriesNodeViewModel_LoadChildren_LoadingChildren {
            get {
                return ResourceManager.GetString("TimeSeriesNodeViewModel_LoadChildren_LoadingChildren", resourceCulture);
            }
        }
        public static string TimeSeriesPointResultNodeViewModel_LoadChildren_Timestamp {
            get {
                return ResourceManager.GetString("TimeSeriesPointResultNodeViewModel_LoadChildren_Timestamp", resourceCulture);
            }
        }
        public static string TimeSeriesPointViewType {
            get {
                return ResourceManager.GetString("TimeSeriesPointViewType", resourceCulture);
            }
        }
            /// <summary>
            /// Same lookup as the others despite its indentation; the key names the coordinate
            /// system manager's navigation path.
            /// </summary>
            public static string CoordinateSystemManagerViewModel_NavigationPath {
            get {
                return ResourceManager.GetString("CoordinateSystemManagerViewModel_NavigationPath", resourceCulture);
            }
        }
        /// <summary>
        /// The three GNSS processing keys are read like the rest; a missing entry gives null rather
        /// than an exception.
        /// </summary>
        public static string GNSSProcessing_Grid_DataTemplateKey {
            get {
                return ResourceManager.GetString("GNSSProcessing_Grid_DataTemplateKey", resourceCulture);
            }
        }
        public static string GNSSProcessing_LoadingChildrenTime {
            get {
                return ResourceManager.GetString("GNSSProcessing_LoadingChildrenTime", resourceCulture);
            }
        }
        public static string GNSSProcessing_UpdatingPositionTime {
            get {
                return ResourceManager.GetString("GNSSProcessing_UpdatingPositionTime", resourceCulture);
            }
        }
        /// <summary>
        /// Two separate keys exist for PPP technical points, this header and PPPTechnicalPoints
        /// further down, and each may hold different text.
        /// </summary>
        public static string Inspector_Header_PPPTechnicalPoints {
            get {
                return ResourceManager.GetString("Inspector_Header_PPPTechnicalPoints", resourceCulture);
            }
        }
        /// <summary>
        /// The five imaging keys are independent lookups; adding another imaging category means
        /// adding a property whose name and key match.
        /// </summary>
        public static string Inspector_Imaging_ImageStation_Category {
            get {
                return ResourceManager.GetString("Inspector_Imaging_ImageStation_Category", resourceCulture);
            }
        }
        public static string Inspector_Imaging_InteriorOrientation_Category {
            get {
                return ResourceManager.GetString("Inspector_Imaging_InteriorOrientation_Category", resourceCulture);
            }
        }
        public static string Inspector_Imaging_Mvs_Processing_Results {
            get {
                return ResourceManager.GetString("Inspector_Imaging_Mvs_Processing_Results", resourceCulture);
            }
        }
        public static string Inspector_Imaging_Not_Assigned_Images {
            get {
                return ResourceManager.GetString("Inspector_Imaging_Not_Assigned_Images", resourceCulture);
            }
        }
        public static string Inspector_Imaging_Scan_Images {
            get {
                return ResourceManager.GetString("Inspector_Imaging_Scan_Images", resourceCulture);
            }
        }
        public static string Inspector_Imaging_TPS_Setup_Images {
            get {
                return ResourceManager.GetString("Inspector_Imaging_TPS_Setup_Images", resourceCulture);
            }
        }
        /// <summary>
        /// NotStored is looked up like every other key, with no default when the entry is missing.
        /// </summary>
        public static string NotStored {
            get {
                return ResourceManager.GetString("NotStored", resourceCulture);
            }
        }
        public static string PPPTechnicalPoints {
            get {
                return ResourceManager.GetString("PPPTechnicalPoints", resourceCulture);
            }
        }
    }
}
