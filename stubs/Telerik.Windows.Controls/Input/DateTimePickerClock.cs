// Stands in for Telerik.Windows.Controls.DateTimePickerClock of Telerik UI for WPF: the clock part of a RadDateTimePicker's template.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class DateTimePickerClock : ItemsControl
    {
    }
}
