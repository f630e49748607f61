// Stands in for the Telerik.Windows.DragDrop.Behaviors namespace of Telerik UI for WPF, which callers import but take no type from; a namespace exists only through a type in it.
namespace Telerik.Windows.DragDrop.Behaviors
{
    internal static class NamespaceMarker
    {
    }
}
