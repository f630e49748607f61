namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Properties {
    /// <summary>
    /// Texts the callers read that no plain designer piece holds (Resources.5 reads its keys through an obfuscator helper and stays out):
    /// looked up under their property names.
    /// </summary>
    public partial class Resources {
        public static string Inspector_Header_Points {
            get {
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
    }
}
