// Stands in for Telerik.Windows.Controls.RadMaskedDateTimeInput of Telerik UI for WPF: a masked date and time input.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadMaskedDateTimeInput : Control
    {
    }
}
