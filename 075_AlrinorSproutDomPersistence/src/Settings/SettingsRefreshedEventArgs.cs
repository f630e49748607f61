using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
  /// <summary>
  /// This is a simple subscription event which does not provide the old values, but has a
  /// provider delegate which when invoked will return the current settings.
  /// Note that the timing of the evaluation of the delegate is left to the user, but it should be noted
  /// that the delegate instance only points to the storage element of the settings objects. Loosely spoken, it returns what was stored last on manager.
  /// If the settings will be overwritten by a new objects until the delegate is invoked, the new instances will be retrieved.    
  /// </summary>
  public class SettingsRefreshedEventArgs<T> : EventArgs, ISettingsRefreshedEventArgs<T>
    where T : DomainObject
  {
    /// <summary>
    /// Create an instance of the SettingsRefreshedEventArgs class.
    /// </summary>
    /// <param name="provider">The settings provider to hook up.</param>
    public SettingsRefreshedEventArgs(Func<T> provider)
    {
      // Rejected up front so a missing provider fails when the event is raised, not later when a
      // handler reads Settings.
      if (provider == null)
        throw new ArgumentNullException(nameof(provider));
      settingsProvider = provider;
    }
    #region Public methods and properties

    public T Settings
    {
      // The delegate runs on every read, so two reads can return different instances if the stored
      // settings were replaced in between; nothing is cached.
      get { return settingsProvider(); }
    }

    #endregion

    #region Private methods and properties

    /// <summary>
    /// The provider stored upon creation.
    /// </summary>
    private readonly Func<T> settingsProvider;
    #endregion
  }
}
