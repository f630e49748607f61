namespace Alrinor.Sprout.Windows.Components.Infrastructure.Properties
{
    /// <summary>
    /// Texts that the windows and the tool context menu read and the designer piece lacks; each is looked up under its name.
    /// </summary>
    public partial class Resources
    {
        public static string AlignmentTool_Context_Menu => ResourceManager.GetString("AlignmentTool_Context_Menu", resourceCulture);

        public static string CrossSectionTemplateWindow => ResourceManager.GetString("CrossSectionTemplateWindow", resourceCulture);

        public static string CrossSectionWindow_HidePointConnectionsEditor => ResourceManager.GetString("CrossSectionWindow_HidePointConnectionsEditor", resourceCulture);

        public static string CrossSectionWindow_ShowPointConnectionsEditor => ResourceManager.GetString("CrossSectionWindow_ShowPointConnectionsEditor", resourceCulture);

        public static string DefaultCrossSectionTemplateName => ResourceManager.GetString("DefaultCrossSectionTemplateName", resourceCulture);

        public static string SprBusyInfo_LoadingInformation => ResourceManager.GetString("SprBusyInfo_LoadingInformation", resourceCulture);
    }
}
