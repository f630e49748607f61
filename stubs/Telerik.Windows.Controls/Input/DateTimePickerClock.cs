// Stands in for Telerik.Windows.Controls.DateTimePickerClock of Telerik UI for WPF: the clock part of a RadDateTimePicker's template.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class DateTimePickerClock : ItemsControl
    {
        private System.TimeSpan? selectedTime;

        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// Gets or sets the chosen time of day; a change raises SelectionChanged.
        /// </summary>
        public System.TimeSpan? SelectedTime
        {
            get => this.selectedTime;
            set
            {
                if (this.selectedTime != value)
                {
                    var old = this.selectedTime;
                    this.selectedTime = value;
                    this.SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(System.Windows.Controls.Primitives.Selector.SelectionChangedEvent, old.HasValue ? new object[] { old.Value } : new object[0], value.HasValue ? new object[] { value.Value } : new object[0]));
                }
            }
        }
    }
}
