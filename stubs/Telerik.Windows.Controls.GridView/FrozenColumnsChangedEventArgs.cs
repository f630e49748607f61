// Stands in for Telerik.Windows.Controls.GridView.FrozenColumnsChangedEventArgs of Telerik UI for WPF: tells that the count of frozen columns changed.
using System;

namespace Telerik.Windows.Controls.GridView
{
    public class FrozenColumnsChangedEventArgs : EventArgs
    {
    }
}
