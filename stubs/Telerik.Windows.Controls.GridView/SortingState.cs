// Stands in for Telerik.Windows.Controls.SortingState of Telerik UI for WPF: a column's sort state.
namespace Telerik.Windows.Controls
{
    public enum SortingState
    {
        None,
        Ascending,
        Descending
    }
}
