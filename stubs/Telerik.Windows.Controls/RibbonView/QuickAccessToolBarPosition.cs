// Stands in for Telerik.Windows.Controls.QuickAccessToolBarPosition of Telerik UI for WPF: where a ribbon shows its quick access toolbar.
namespace Telerik.Windows.Controls
{
    public enum QuickAccessToolBarPosition
    {
        AboveRibbon,
        BelowRibbon,
        NotHosted,
    }
}
