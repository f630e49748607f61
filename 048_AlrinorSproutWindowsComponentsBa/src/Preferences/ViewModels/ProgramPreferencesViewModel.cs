/*
 * Conductor that, on activation, re-activates its current child screen or, if none is active yet,
 * activates the first item in its collection.
 */
using System.Linq;

using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Backstage.Preferences.ViewModels
{
  /// <summary>
  /// A resource displaying the preferences.
  /// </summary>
  public sealed class ProgramPreferencesViewModel : Conductor<Screen>.Collection.OneActive
  {
    /// <inheritdoc />
    protected override void OnActivate()
    {
      base.OnActivate();

      if (this.ActiveItem != null)
      {
        ((IActivate)this.ActiveItem).Activate();
      }
      else
      {
        // First() throws on an empty collection, so at least one screen must be added before this
        // conductor is activated.
        this.ActivateItem(this.Items.First());
      }
    }
  }
}
