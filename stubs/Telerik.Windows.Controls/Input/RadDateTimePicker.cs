// Stands in for Telerik.Windows.Controls.RadDateTimePicker of Telerik UI for WPF: a date and time picker.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadDateTimePicker : Control
    {
    }
}
