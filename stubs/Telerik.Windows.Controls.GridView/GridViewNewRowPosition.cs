// Stands in for Telerik.Windows.Controls.GridView.GridViewNewRowPosition of Telerik UI for WPF: where a grid shows its row for adding items.
namespace Telerik.Windows.Controls.GridView
{
    public enum GridViewNewRowPosition
    {
        None,
        Top,
        Bottom
    }
}
