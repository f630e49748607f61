// Stands in for the Telerik.Windows.Controls.Input namespace of Telerik UI for WPF, which callers import but take no type from; a namespace exists only through a type in it.
namespace Telerik.Windows.Controls.Input
{
    internal static class NamespaceMarker
    {
    }
}
