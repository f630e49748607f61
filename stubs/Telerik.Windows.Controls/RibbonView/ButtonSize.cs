// Stands in for Telerik.Windows.Controls.RibbonView.ButtonSize of Telerik UI for WPF: the size a ribbon button is drawn at.
namespace Telerik.Windows.Controls.RibbonView
{
    public enum ButtonSize
    {
        Small,
        Medium,
        Large,
    }
}
