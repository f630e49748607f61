// Stands in for Telerik.Windows.Controls.RadRibbonSplitButton of Telerik UI for WPF: a ribbon split button.
namespace Telerik.Windows.Controls
{
    public class RadRibbonSplitButton : RadSplitButton
    {
    }
}
