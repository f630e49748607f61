// Stands in for Telerik.Windows.Controls.GridViewDataColumn of Telerik UI for WPF: the ordinary bound grid column.
namespace Telerik.Windows.Controls
{
    public class GridViewDataColumn : GridViewBoundColumnBase
    {
    }
}
