// Stands in for Telerik.Windows.Controls.GridViewLengthUnitType of Telerik UI for WPF: how a column width is measured.
namespace Telerik.Windows.Controls
{
    public enum GridViewLengthUnitType
    {
        Auto,
        Pixel
    }
}
