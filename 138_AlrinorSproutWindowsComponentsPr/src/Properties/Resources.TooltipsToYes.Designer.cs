namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Properties {
    using System;
    
    
    public partial class Resources {
        
        public static string Tooltip_Show_ProcessingMessages {
            get {
                return ResourceManager.GetString("Tooltip_Show_ProcessingMessages", resourceCulture);
            }
        }
        
        public static string Tooltip_Show_Projection {
            get {
                return ResourceManager.GetString("Tooltip_Show_Projection", resourceCulture);
            }
        }
        
        public static string Tooltip_Show_TPSReducedObservationsMeasurements {
            get {
                return ResourceManager.GetString("Tooltip_Show_TPSReducedObservationsMeasurements", resourceCulture);
            }
        }
        
        public static string Tooltip_Show_Transformation {
            get {
                return ResourceManager.GetString("Tooltip_Show_Transformation", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string Unit_Gigapixel {
            get {
                return ResourceManager.GetString("Unit_Gigapixel", resourceCulture);
            }
        }
        
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        public static string ValidationRule_Not_Negative {
            get {
                return ResourceManager.GetString("ValidationRule_Not_Negative", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
