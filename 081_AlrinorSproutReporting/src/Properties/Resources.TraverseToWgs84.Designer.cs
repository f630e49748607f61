namespace Alrinor.Sprout.Reporting.Properties {
    public partial class Resources {
        
        public static string TraverseReport_TraverseObservations {
            get {
                return ResourceManager.GetString("TraverseReport_TraverseObservations", resourceCulture);
            }
        }
        
        public static string TraverseReport_TraverseResults {
            get {
                return ResourceManager.GetString("TraverseReport_TraverseResults", resourceCulture);
            }
        }
        
        public static string TraverseReport_TraverseTechnique {
            get {
                return ResourceManager.GetString("TraverseReport_TraverseTechnique", resourceCulture);
            }
        }
        
        public static string TraverseReport_Use {
            get {
                return ResourceManager.GetString("TraverseReport_Use", resourceCulture);
            }
        }
        
        public static string TraverseReport_Vertical {
            get {
                return ResourceManager.GetString("TraverseReport_Vertical", resourceCulture);
            }
        }
        
        public static string TraverseReport_VerticalDistanceShort {
            get {
                return ResourceManager.GetString("TraverseReport_VerticalDistanceShort", resourceCulture);
            }
        }
        
        public static string TraverseReport_WithinLimits {
            get {
                return ResourceManager.GetString("TraverseReport_WithinLimits", resourceCulture);
            }
        }
        
        public static string VolumeReport_CalculationMethod {
            get {
                return ResourceManager.GetString("VolumeReport_CalculationMethod", resourceCulture);
            }
        }
        
        public static string VolumeReport_Difference {
            get {
                return ResourceManager.GetString("VolumeReport_Difference", resourceCulture);
            }
        }
        
        public static string VolumeReport_ReferenceHeight {
            get {
                return ResourceManager.GetString("VolumeReport_ReferenceHeight", resourceCulture);
            }
        }
        
        public static string VolumeReport_ReferencePoint {
            get {
                return ResourceManager.GetString("VolumeReport_ReferencePoint", resourceCulture);
            }
        }
        
        public static string VolumeReport_TotalVolume {
            get {
                return ResourceManager.GetString("VolumeReport_TotalVolume", resourceCulture);
            }
        }
        
        public static string VolumeReport_Volume {
            get {
                return ResourceManager.GetString("VolumeReport_Volume", resourceCulture);
            }
        }
        
        public static string VolumeReport_VolumeAbove {
            get {
                return ResourceManager.GetString("VolumeReport_VolumeAbove", resourceCulture);
            }
        }
        
        public static string VolumeReport_VolumeBelow {
            get {
                return ResourceManager.GetString("VolumeReport_VolumeBelow", resourceCulture);
            }
        }
        
        public static string VolumesReport_MenuItem {
            get {
                return ResourceManager.GetString("VolumesReport_MenuItem", resourceCulture);
            }
        }
        
        public static string VolumesReport_Title {
            get {
                return ResourceManager.GetString("VolumesReport_Title", resourceCulture);
            }
        }
        
        public static string VolumesReport_ToolTip {
            get {
                return ResourceManager.GetString("VolumesReport_ToolTip", resourceCulture);
            }
        }
        
        public static string WGS84Cartesian {
            get {
                return ResourceManager.GetString("WGS84Cartesian", resourceCulture);
            }
        }
        
        public static string WGS84EllipsoidalHeight {
            get {
                return ResourceManager.GetString("WGS84EllipsoidalHeight", resourceCulture);
            }
        }
        
        public static string WGS84Latitude {
            get {
                return ResourceManager.GetString("WGS84Latitude", resourceCulture);
            }
        }
        
        public static string WGS84Longitude {
            get {
                return ResourceManager.GetString("WGS84Longitude", resourceCulture);
            }
        }
    }
}
