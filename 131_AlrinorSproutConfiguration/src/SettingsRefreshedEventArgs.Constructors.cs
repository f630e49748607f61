/*
 * Passes the refreshed settings object on to the base event arguments.
 */
using System.Configuration;

namespace Alrinor.Sprout.Configuration;

public partial class SettingsRefreshedEventArgs<T>
{
	public SettingsRefreshedEventArgs(T settings)
		: base(settings)
	{
	}
}
