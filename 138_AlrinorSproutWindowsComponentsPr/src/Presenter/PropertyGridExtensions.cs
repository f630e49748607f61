namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    using Telerik.Windows.Controls.Data.PropertyGrid;

    /// <summary>
    /// Property grid helpers of the GNSS presenters.
    /// </summary>
    internal static class PropertyGridExtensions
    {
        /// <summary>
        /// Swaps the shown names of two property definitions (XY coordinate order: easting and northing keep their
        /// place and exchange their labels).
        /// </summary>
        public static void SwapPropertyDefinitionNames(PropertyDefinition first, PropertyDefinition second)
        {
            if (first == null || second == null)
            {
                return;
            }

            var displayName = first.DisplayName;
            first.DisplayName = second.DisplayName;
            second.DisplayName = displayName;
        }
    }
}
