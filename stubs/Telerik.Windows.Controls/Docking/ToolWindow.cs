// Stands in for Telerik.Windows.Controls.Docking.ToolWindow of Telerik UI for WPF: the floating window that holds undocked panes.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.Docking
{
    public class ToolWindow : ContentControl
    {
        /// <summary>
        /// Whether the floating window may be see-through; the stand-in keeps the value.
        /// </summary>
        public bool AllowsTransparency { get; set; }
    }
}
