// Stands in for Telerik.Windows.Controls.HostWindowCreatedEventArgs of Telerik UI for WPF: the WPF window created to host a RadWindow.
using System;
using System.Windows;

namespace Telerik.Windows.Controls
{
    public class HostWindowCreatedEventArgs : EventArgs
    {
        public HostWindowCreatedEventArgs(Window hostWindow)
        {
            this.HostWindow = hostWindow;
        }

        public Window HostWindow { get; }
    }
}
