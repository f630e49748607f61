// Stands in for Telerik.Windows.Controls.GridViewImageColumn of Telerik UI for WPF: a bound column that shows an image.
namespace Telerik.Windows.Controls
{
    public class GridViewImageColumn : GridViewBoundColumnBase
    {
    }
}
