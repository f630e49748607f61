namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Menu headers of the component lists.
    /// </summary>
    internal static class ComponentResources
    {
        public const string ContextMenu_ComparisonMapReferences = "Comparison map references";
        public const string ContextMenu_ComparisonMaps = "Comparison maps";
        public const string ContextMenu_DataSources = "Data sources";
        public const string ContextMenu_Ellipsoids = "Ellipsoids";
        public const string ContextMenu_Figures = "Figures";
    }

    /// <summary>
    /// Texts of the graphics menus and windows.
    /// </summary>
    internal static class UIStrings
    {
        public const string Graphics_Contour = "Contour";
        public const string Graphics_CrossSectionPoint = "Cross-section point";
        public const string WindowManagerShowRadWindow_WindowTitle = "WindowManagerShowRadWindow_WindowTitle";
    }
}
