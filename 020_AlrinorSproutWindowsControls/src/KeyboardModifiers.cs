/*
 * Checks modifier keys against a settable static override, else the live WPF keyboard state.
 */
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Controls
{
  public static class KeyboardModifiers
  {
    private static ModifierKeys? modifiersOverride;

    public static ModifierKeys? ModifiersOverride { get => modifiersOverride; set => modifiersOverride = value; }

    public static bool HasFlag(ModifierKeys modifiers)
    {
      var modifierKeys = ModifiersOverride ?? Keyboard.Modifiers;

      // Every requested flag must be held; None always passes.
      return modifierKeys.HasFlag(modifiers);
    }
  }
}
