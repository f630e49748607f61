// Stands in for Telerik.Windows.Controls.RadRibbonGroup of Telerik UI for WPF: a headed group of ribbon controls.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadRibbonGroup : HeaderedItemsControl
    {
    }
}
