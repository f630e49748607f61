/*
 * Mirrors ISettingsChangedEventArgs member for member but is a separate type, so neither can be
 * passed where the other is expected.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Model;


namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// Base for ISettingsChangingEventArgs
  /// </summary>
  public interface ISettingsChangingEventArgs<out T> : ISettingsRefreshedEventArgs<T> where T : DomainObject {
    List<string> ModifiedProperties {
      get;
    }

    
    T NewSettings {
      get;
    }

    
    T OldSettings {
      get;
    }
  }
}
