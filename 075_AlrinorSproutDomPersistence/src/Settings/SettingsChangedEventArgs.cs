using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
  /// <summary>
  /// Event arguments which provide a new object, the previous instance and a list of modified properties.
  /// </summary>
  public class SettingsChangedEventArgs<T> : EventArgs, ISettingsChangedEventArgs<T>, ISettingsRefreshedEventArgs<T>
    where T : DomainObject
  {
    /// <summary>
    /// Create an instance of the SettingsChangedEventArgs class.
    /// </summary>
    /// <param name="oldSettings">The settings instance before the modification.</param>
    /// <param name="newSettings">The modified settings instance.</param>
    public SettingsChangedEventArgs(T oldSettings, T newSettings)
    {
      if (oldSettings == null)
        throw new ArgumentNullException(nameof(oldSettings));
      if (newSettings == null)
        throw new ArgumentNullException(nameof(newSettings));
      _oldSettings = oldSettings;
      _newSettings = newSettings;
      // The diff is only computed when ModifiedProperties is first read, so raising the event does
      // not pay for a deep comparison nobody uses.
      modifiedProperties = new Lazy<List<string>>(DetermineModifiedProperties);
    }
    #region Public methods and properties

    /// <summary>
    /// List of names of modified properties.
    /// </summary>
    public List<string> ModifiedProperties
    {
      // Every read after the first returns the same list instance, so a caller that changes it
      // changes what later readers see.
      get { return modifiedProperties.Value; }
    }

    /// <summary>
    /// The new settings instance.
    /// </summary>
    public T NewSettings
    {
      get { return _newSettings; }
    }

    /// <summary>
    /// The previous settings instance.
    /// </summary>
    public T OldSettings
    {
      get { return _oldSettings; }
    }

    /// <summary>
    /// Explicit implementation lets change handlers be used where only refresh data is needed; it
    /// always yields the new settings.
    /// </summary>
    T ISettingsRefreshedEventArgs<T>.Settings { get { return NewSettings; } }
    #endregion


    #region Internal methods and properties

    /// <summary>
    /// Compare two settings instances and create a list of modified properties.
    /// </summary>
    private List<string> DetermineModifiedProperties()
    {
      // The predicate accepts every property, so all differences found by the deep comparison are
      // reported.
      DomainObject.AreDomainObjectsDeepEqual(OldSettings, NewSettings, d => true, out var diffs);
      // One name per difference, in the order the comparison reports them; if old and new settings
      // are equal, the list is empty.
      return diffs.Select(d => d.Value.ModifiedProperty.Property.Name).ToList();
    }
    #endregion


    #region Private methods and properties

    /// <summary>
    /// Old object that has been modified.
    /// </summary>
    private readonly T _oldSettings;

    /// <summary>
    /// New object with modification applied.
    /// </summary>
    private readonly T _newSettings;

    /// <summary>
    /// List of modified properties - set on first access.
    /// </summary>
    private readonly Lazy<List<string>> modifiedProperties;
    #endregion
  }
}
