/*
 * Lazily created singleton: Instance builds the single Settings on first access, and
 * LayerManagerLiveUpdate always returns true.
 */
namespace Alrinor.Sprout.Windows.Components.Tools {
  using System;

  internal sealed class Settings {
    private static readonly Lazy<Settings> _instance;

    private Settings() {
    }

    public static Settings Instance {
      get { return _instance.Value; }
    }

    public bool LayerManagerLiveUpdate {
      get { return true; }
    }

    static Settings() {
      _instance = new Lazy<Settings>(() => new Settings());
    }
  }
}
