// Stands in for Telerik.Windows.Controls.SelectionModificationOptions of Telerik UI for WPF: how a selection call changes the selection (the default replaces it).
namespace Telerik.Windows.Controls
{
    public struct SelectionModificationOptions
    {
    }
}
