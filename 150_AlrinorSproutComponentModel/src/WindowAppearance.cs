/*
 * Window appearance values: None, visibility states, and Normal, Minimized or Maximized.
 */
namespace Alrinor.Sprout.ComponentModel;

public enum WindowAppearance
{
    None,
    Visible,
    Hidden,
    Collapsed,
    Normal,
    Minimized,
    Maximized
}
