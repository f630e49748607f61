using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// Provides helpers for Telerik RadGridView controls.
    /// </summary>
    public class RadGridViewTool
    {
        /// <summary>
        /// Ends the edit mode of the grid and of all grids nested in the element.
        /// </summary>
        /// <param name="element">Parent element</param>   
        public static void EndEditMode(FrameworkElement element)
        {
            var g = element as GridViewDataControl;
            if (g != null && g.RowInEditMode != null)
            {
                // Clearing IsInEditMode on the row in edit ends editing for this grid.
                g.RowInEditMode.IsInEditMode = false;
            }
            // Each nested grid goes through the same call, so grids inside grids are handled too.
            var children = element.ChildrenOfType<GridViewDataControl>();
            foreach (var child in children)
            {
                EndEditMode(child);
            }
        }
    }
}
