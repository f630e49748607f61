/*
 * Passes the saved settings object on to the base event arguments.
 */
using System.Configuration;

namespace Alrinor.Sprout.Configuration;

public partial class SettingsSavedEventArgs<T>
{
	public SettingsSavedEventArgs(T settings)
		: base(settings)
	{
	}
}
