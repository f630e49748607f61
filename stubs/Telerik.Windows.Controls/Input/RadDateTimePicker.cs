// Stands in for Telerik.Windows.Controls.RadDateTimePicker of Telerik UI for WPF: a date and time picker.
using System;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadDateTimePicker : Control
    {
        /// <summary>
        /// Gets or sets the text the picker shows for its value.
        /// </summary>
        public string DateTimeText { get; set; }

        /// <summary>
        /// Gets or sets the date and time chosen in the drop-down and not yet committed.
        /// </summary>
        public DateTime? SelectedValue { get; set; }
    }
}
