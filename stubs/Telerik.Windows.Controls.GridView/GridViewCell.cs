// Stands in for Telerik.Windows.Controls.GridView.GridViewCell of Telerik UI for WPF: one cell of a grid row, showing its column's element.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewCell : ContentControl
    {
        public GridViewRow ParentRow { get; internal set; }

        public bool HasInitialValue { get; internal set; }
    }
}
