// Stands in for the Telerik.Windows.Controls.TreeView namespace of Telerik UI for WPF, which callers import but take no type from; a namespace exists only through a type in it.
namespace Telerik.Windows.Controls.TreeView
{
    internal static class NamespaceMarker
    {
    }
}
