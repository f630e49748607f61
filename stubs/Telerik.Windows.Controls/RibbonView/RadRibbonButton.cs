// Stands in for Telerik.Windows.Controls.RadRibbonButton of Telerik UI for WPF: a ribbon button.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadRibbonButton : RadButton
    {

    }
}
