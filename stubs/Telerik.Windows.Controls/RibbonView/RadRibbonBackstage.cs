// Stands in for Telerik.Windows.Controls.RadRibbonBackstage of Telerik UI for WPF: the backstage of a ribbon, a list of pages one of which is selected.
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadRibbonBackstage : Selector
    {
    }
}
