// Stands in for Telerik.Windows.Controls.RadButton of Telerik UI for WPF: a push button.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadButton : Button
    {

    }
}
