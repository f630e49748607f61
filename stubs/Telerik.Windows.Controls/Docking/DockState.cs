// Stands in for Telerik.Windows.Controls.Docking.DockState of Telerik UI for WPF: where a pane container is docked, or whether it floats.
namespace Telerik.Windows.Controls.Docking
{
    public enum DockState
    {
        DockedLeft,
        DockedBottom,
        DockedRight,
        DockedTop,
        FloatingDockable,
        FloatingOnly
    }
}
