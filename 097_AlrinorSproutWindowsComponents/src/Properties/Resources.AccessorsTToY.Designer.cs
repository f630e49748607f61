namespace Alrinor.Sprout.Windows.Components.Properties {
    public partial class Resources {
        
        public static string TpsInstrumentSetupPicker_Setup {
            get {
                return ResourceManager.GetString("TpsInstrumentSetupPicker_Setup", resourceCulture);
            }
        }
        
        public static string TPSInstrumentSetupViewModel_ContextMenu_Edit_Atmospheric_PPM {
            get {
                return ResourceManager.GetString("TPSInstrumentSetupViewModel_ContextMenu_Edit_Atmospheric_PPM", resourceCulture);
            }
        }
        
        public static string TPSInstrumentSetupViewModel_ContextMenu_Edit_geometrical_PPM {
            get {
                return ResourceManager.GetString("TPSInstrumentSetupViewModel_ContextMenu_Edit_geometrical_PPM", resourceCulture);
            }
        }
        
        public static string TPSInstrumentSetupViewModel_ContextMenu_Edit_Offsets {
            get {
                return ResourceManager.GetString("TPSInstrumentSetupViewModel_ContextMenu_Edit_Offsets", resourceCulture);
            }
        }
        
        public static string TPSInstrumentSetupViewModel_ContextMenu_Edit_Reflector_Type {
            get {
                return ResourceManager.GetString("TPSInstrumentSetupViewModel_ContextMenu_Edit_Reflector_Type", resourceCulture);
            }
        }
        
        public static string TPSInstrumentSetupViewModel_ContextMenu_Edit_Target_Height {
            get {
                return ResourceManager.GetString("TPSInstrumentSetupViewModel_ContextMenu_Edit_Target_Height", resourceCulture);
            }
        }
        
        public static string Undefined {
            get {
                return ResourceManager.GetString("Undefined", resourceCulture);
            }
        }
        
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        public static string UpdateModel_NoInternet {
            get {
                return ResourceManager.GetString("UpdateModel_NoInternet", resourceCulture);
            }
        }
        
        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        public static string Value_must_not_be_defined {
            get {
                return ResourceManager.GetString("Value_must_not_be_defined", resourceCulture);
            }
        }
        
        public static string Value_must_not_be_empty {
            get {
                return ResourceManager.GetString("Value_must_not_be_empty", resourceCulture);
            }
        }
        
        public static string Version_32Bit {
            get {
                return ResourceManager.GetString("Version_32Bit", resourceCulture);
            }
        }
        
        public static string Version_64Bit {
            get {
                return ResourceManager.GetString("Version_64Bit", resourceCulture);
            }
        }
        
        public static string Vertical_Deflection_Tolerance_Exceeded {
            get {
                return ResourceManager.GetString("Vertical_Deflection_Tolerance_Exceeded", resourceCulture);
            }
        }
        
        public static string VerticalAlignment_Inconsistent_With_HorizontalAlignment_EndChainage {
            get {
                return ResourceManager.GetString("VerticalAlignment_Inconsistent_With_HorizontalAlignment_EndChainage", resourceCulture);
            }
        }
        
        public static string VerticalAlignment_Inconsistent_With_HorizontalAlignment_StartChainage {
            get {
                return ResourceManager.GetString("VerticalAlignment_Inconsistent_With_HorizontalAlignment_StartChainage", resourceCulture);
            }
        }
        
        public static string VIV_LayerLocked {
            get {
                return ResourceManager.GetString("VIV_LayerLocked", resourceCulture);
            }
        }
        
        public static string VIV_LayerSwitchedOff {
            get {
                return ResourceManager.GetString("VIV_LayerSwitchedOff", resourceCulture);
            }
        }
        
        public static string VIV_MissingLocalGridCoordinates {
            get {
                return ResourceManager.GetString("VIV_MissingLocalGridCoordinates", resourceCulture);
            }
        }
        
        public static string WGS84_EllipsoidalHeight {
            get {
                return ResourceManager.GetString("WGS84_EllipsoidalHeight", resourceCulture);
            }
        }
        
        public static string WGS84_Latitude {
            get {
                return ResourceManager.GetString("WGS84_Latitude", resourceCulture);
            }
        }
        
        public static string WGS84_Longitude {
            get {
                return ResourceManager.GetString("WGS84_Longitude", resourceCulture);
            }
        }
        
        public static string YouNeedAnAdditionallLicenseForThisFeature {
            get {
                return ResourceManager.GetString("YouNeedAnAdditionallLicenseForThisFeature", resourceCulture);
            }
        }
    }
}
