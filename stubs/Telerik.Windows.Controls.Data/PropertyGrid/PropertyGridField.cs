// Stands in for Telerik.Windows.Controls.Data.PropertyGrid.PropertyGridField of Telerik UI for WPF: the control that shows one
// property definition (label and editor) inside a property grid.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.Data.PropertyGrid
{
    public class PropertyGridField : ContentControl
    {
        public object Header { get; set; }
    }
}
