namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Locations of this part's shared XAML resources.
    /// </summary>
    internal static class PropertyViewerUtilities
    {
        /// <summary>
        /// Pack URI of the unit-aware control templates that the property grid view models hand to their base.
        /// </summary>
        public const string UnitAwareControlsFileLocation = "pack://application:,,,/Alrinor.Sprout.Windows.Components.PropertyViewer;component/UnitAwareAccessDictionary.xaml";
    }
}
