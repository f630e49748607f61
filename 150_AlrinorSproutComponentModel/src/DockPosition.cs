namespace Alrinor.Sprout.ComponentModel;

/// <summary>
/// Side of the host a dockable pane starts on; Left is the zero value.
/// </summary>
public enum DockPosition
{
    Left,
    Right,
    Bottom,
    Top,

    // Name that 097 (Alrinor.Sprout.Windows.Components) uses.
    Tabbed,
    // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
    RightBottom
}
