// Stands in for Telerik.Windows.Controls.WindowClosedEventArgs: carries the dialog result of a closed RadWindow.
using System;

namespace Telerik.Windows.Controls
{
    public class WindowClosedEventArgs : EventArgs
    {
        public bool? DialogResult { get; set; }
    }
}
