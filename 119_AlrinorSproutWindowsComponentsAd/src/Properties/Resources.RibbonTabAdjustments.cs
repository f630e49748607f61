/*
 * Adds seven read-only text properties to the adjustment component's Resources class. They cover
 * the tab's access key and the screen-tip descriptions for the loop and pre-analysis tools in 1D,
 * 2D and 3D. Each getter passes its own name as the key to the shared ResourceManager, together
 * with resourceCulture.
 */
namespace Alrinor.Sprout.Windows.Components.Adjustment.Properties {
    // The texts that the ribbon tab and the tools group read and Resources.Designer.cs lacks.
    public partial class Resources {
        
        /// <summary>
        /// The text is looked up again on every read, with nothing cached. GetString returns null
        /// when the resources have no entry of this name, instead of throwing.
        /// </summary>
        public static string RibbonTab_Adjustments_AccessKey {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_AccessKey", resourceCulture);
            }
        }
        
        /// <summary>
        /// The six descriptions differ only in the tool and dimension parts of their keys. A key
        /// that does not match its resource entry exactly yields null for that one text only.
        /// </summary>
        public static string RibbonTab_Adjustments_Group_Tools_Loops_1D_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Loops_1D_ScreenTip_Description", resourceCulture);
            }
        }
        
        public static string RibbonTab_Adjustments_Group_Tools_Loops_2D_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Loops_2D_ScreenTip_Description", resourceCulture);
            }
        }
        
        public static string RibbonTab_Adjustments_Group_Tools_Loops_3D_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Loops_3D_ScreenTip_Description", resourceCulture);
            }
        }
        
        public static string RibbonTab_Adjustments_Group_Tools_PreAnalysis_1D_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_PreAnalysis_1D_ScreenTip_Description", resourceCulture);
            }
        }
        
        public static string RibbonTab_Adjustments_Group_Tools_PreAnalysis_2D_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_PreAnalysis_2D_ScreenTip_Description", resourceCulture);
            }
        }
        
        public static string RibbonTab_Adjustments_Group_Tools_PreAnalysis_3D_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_PreAnalysis_3D_ScreenTip_Description", resourceCulture);
            }
        }
    }
}
