// Stands in for Telerik.Windows.Controls.RadRowItem of Telerik UI for WPF: the base of the row elements of the data controls, with selected and current state.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public abstract class RadRowItem : Control
    {
        public bool IsSelected { get; set; }

        public bool IsCurrent { get; set; }
    }
}
