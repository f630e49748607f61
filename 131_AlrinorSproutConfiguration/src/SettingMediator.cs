using System.Configuration;
using JetBrains.Annotations;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Configuration;
/// <summary>
/// Provides access to the settings, saves them and raises an event when they were refreshed.
/// </summary>
/// <typeparam name="T"><see cref="SproutApplicationSettingsBase" /></typeparam>
/// <seealso cref="IWeakEventListener{TEventArgs}"/>
/// <seealso cref="SproutApplicationSettingsBase"/>
/// <seealso cref="SettingsRefreshedEventArgs{T}"/>
public sealed class SettingMediator<T> : IWeakEventListener<SettingsSavedEventArgs<T>> where T : SproutApplicationSettingsBase
{
	/// <summary>
	/// Created once with the mediator and returned by Refreshed, so every caller subscribes to the
	/// same event instance.
	/// </summary>
	private readonly WeakEvent<SettingsRefreshedEventArgs<T>> refreshed = new();

	/// <summary>
	/// Initializes a new instance of the <see cref="SettingMediator{T}"/> class.
	/// </summary>
	/// <param name="readOnly">Flags whether the settings are read only.</param>
	/// <seealso cref="IWeakEventListener{TEventArgs}"/>
	/// <seealso cref="SproutApplicationSettingsBase"/>
	/// <seealso cref="SettingsRefreshedEventArgs{T}" />
	public SettingMediator(bool readOnly)
	{
	}

	/// <summary>
	/// Gets the settings.
	/// </summary>
	public T Settings { get; }

	/// <summary>
	/// Occurs after the settings were refreshed.
	/// </summary>
	public WeakEvent<SettingsRefreshedEventArgs<T>> Refreshed => this.refreshed;

	/// <summary>
	/// Saves the settings.
	/// </summary>
	[PublicAPI]
	public void Save()
	{
	}

	/// <summary>
	/// Explicit implementation, so this method is reachable only through IWeakEventListener and not
	/// on the mediator itself. It receives SettingsSavedEventArgs for the same settings type T that
	/// the mediator exposes.
	/// </summary>
	void IWeakEventListener<SettingsSavedEventArgs<T>>.Listen(object? sender, SettingsSavedEventArgs<T> message)
	{
	}
}
