// Stands in for Telerik.Windows.RadRoutedEventArgs of Telerik UI for WPF: routed event data raised by the Telerik controls.
using System.Windows;

namespace Telerik.Windows
{
    public class RadRoutedEventArgs : RoutedEventArgs
    {
        public RadRoutedEventArgs()
        {
        }

        public RadRoutedEventArgs(RoutedEvent routedEvent)
            : base(routedEvent)
        {
        }

        public RadRoutedEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
    }
}
