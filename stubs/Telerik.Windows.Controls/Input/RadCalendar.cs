// Stands in for Telerik.Windows.Controls.RadCalendar of Telerik UI for WPF: a date picker calendar.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadCalendar : Calendar
    {
        public event SelectionChangedEventHandler SelectionChanged;

        protected override void OnSelectedDatesChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectedDatesChanged(e);
            this.SelectionChanged?.Invoke(this, e);
        }
    }
}
