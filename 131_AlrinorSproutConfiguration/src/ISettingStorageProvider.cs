/*
 * Contract for a store that loads and saves setting values as strings, ranked by priority and
 * flagged capabilities.
 */
using System.Configuration;

namespace Alrinor.Sprout.Configuration;
public interface ISettingStorageProvider
{
	ProviderCapabilities Capabilities { get; }
	int Priority { get; set; }

	void SaveSettings(SettingsContext context, params ISettingValuePair[] settings);

	bool[] TryLoadSettings(SettingsContext context, ISettingStorageMetadata[] setting, out string[] values);
}
