using System.Configuration;

namespace Alrinor.Sprout.Configuration;

/// <summary>
/// Event data for after the settings were refreshed.
/// </summary>
/// <typeparam name="T">
/// <see cref="ApplicationSettingsBase"/>
/// </typeparam>
/// <seealso cref="SettingsSavedEventArgs{T}" />
/// <seealso cref="SettingsEventArgs{T}" />
/// <seealso cref="SettingMediator{T}"/>
/// <seealso cref="ApplicationSettingsBase"/>
/// <seealso cref="SproutApplicationSettingsBase"/>
public partial class SettingsRefreshedEventArgs<T> : SettingsEventArgs<T> where T : ApplicationSettingsBase
{
}
