using System.Configuration;

namespace Alrinor.Sprout.Configuration;

/// <summary>
/// Event data for after the settings were saved.
/// </summary>
/// <typeparam name="T">
/// <see cref="ApplicationSettingsBase"/>
/// </typeparam>
/// <seealso cref="SettingsSavedEventArgs{T}" />
/// <seealso cref="SettingsEventArgs{T}" />
/// <seealso cref="SettingMediator{T}"/>
/// <seealso cref="ApplicationSettingsBase"/>
/// <seealso cref="SproutApplicationSettingsBase"/>
public partial class SettingsSavedEventArgs<T> : SettingsEventArgs<T> where T : ApplicationSettingsBase
{
}
