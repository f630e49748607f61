using Alrinor.Sprout.Model;


namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// Base for ISettingsRefreshedEventArgs
  /// </summary>
  public interface ISettingsRefreshedEventArgs<out T> where T : DomainObject {
    /// <summary>
    /// Covariant in T, so args for a derived settings type pass where a base DomainObject type is
    /// expected.
    /// </summary>
    T Settings {
      get;
    }
  }
}
