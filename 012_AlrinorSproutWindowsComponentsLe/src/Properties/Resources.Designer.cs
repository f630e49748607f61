using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace Alrinor.Sprout.Windows.Components.Level.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    public class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("Alrinor.Sprout.Windows.Components.Level.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string Chart_Copy => ResourceManager.GetString(nameof(Chart_Copy), resourceCulture);

        public static string Chart_CouldNotSaveChartAs => ResourceManager.GetString(nameof(Chart_CouldNotSaveChartAs), resourceCulture);

        public static string Chart_EmptyContent => ResourceManager.GetString(nameof(Chart_EmptyContent), resourceCulture);

        public static string Chart_ImageFormat_PNG => ResourceManager.GetString(nameof(Chart_ImageFormat_PNG), resourceCulture);

        public static string Chart_ImageFormat_PNG_Extension => ResourceManager.GetString(nameof(Chart_ImageFormat_PNG_Extension), resourceCulture);

        public static string Chart_Save => ResourceManager.GetString(nameof(Chart_Save), resourceCulture);

        public static string LevelLineChart_Height => ResourceManager.GetString(nameof(LevelLineChart_Height), resourceCulture);

        public static string LevelLineChart_TotalDistance => ResourceManager.GetString(nameof(LevelLineChart_TotalDistance), resourceCulture);

        public static string RibbonTab_Processing_Group_Level => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_ConvertToLibrary => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_ConvertToLibrary), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_ConvertToLibrary_ScreenTip_Description => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_ConvertToLibrary_ScreenTip_Description), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_ConvertToLibrary_ScreenTip_Title => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_ConvertToLibrary_ScreenTip_Title), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_Join => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_Join), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_Join_ScreenTip_Description => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_Join_ScreenTip_Description), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_Join_ScreenTip_Title => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_Join_ScreenTip_Title), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_NewUserEnteredLevelLine => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_NewUserEnteredLevelLine), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_NewUserEnteredLevelLine_ScreenTip_Description => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_NewUserEnteredLevelLine_ScreenTip_Description), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_NewUserEnteredLevelLine_ScreenTip_Title => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_NewUserEnteredLevelLine_ScreenTip_Title), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_OpenLevelLineProcessingWizard => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_OpenLevelLineProcessingWizard), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_OpenLevelLineProcessingWizard_ScreenTip_Description => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_OpenLevelLineProcessingWizard_ScreenTip_Description), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_OpenLevelLineProcessingWizard_ScreenTip_Title => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_OpenLevelLineProcessingWizard_ScreenTip_Title), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_ResetHeights => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_ResetHeights), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_ResetHeights_ScreenTip_Description => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_ResetHeights_ScreenTip_Description), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_ResetHeights_ScreenTip_Title => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_ResetHeights_ScreenTip_Title), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_Split => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_Split), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_Split_ScreenTip_Description => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_Split_ScreenTip_Description), resourceCulture);

        public static string RibbonTab_Processing_Group_Level_Split_ScreenTip_Title => ResourceManager.GetString(nameof(RibbonTab_Processing_Group_Level_Split_ScreenTip_Title), resourceCulture);
    }
}
