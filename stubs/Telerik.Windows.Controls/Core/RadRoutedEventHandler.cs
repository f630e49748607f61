// Stands in for Telerik.Windows.RadRoutedEventHandler and Telerik.Windows.Controls.RadSelectionChangedEventHandler of Telerik UI for WPF: the handlers of the Telerik controls' click and selection events.
namespace Telerik.Windows
{
    public delegate void RadRoutedEventHandler(object sender, RadRoutedEventArgs e);
}

namespace Telerik.Windows.Controls
{
    public delegate void RadSelectionChangedEventHandler(object sender, RadSelectionChangedEventArgs e);
}
