/*
 * Read-only event data for a settings change; covariant T lets arguments for a derived settings
 * type pass where DomainObject arguments are expected.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Model;


namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// Base for ISettingsChangedEventArgs
  /// </summary>
  public interface ISettingsChangedEventArgs<out T> : ISettingsRefreshedEventArgs<T> where T : DomainObject {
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
