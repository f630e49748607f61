// Stands in for Telerik.Windows.Controls.GridView.GridViewScrollViewer of Telerik UI for WPF: the scroll viewer of a grid view.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewScrollViewer : ScrollViewer
    {
    }
}
