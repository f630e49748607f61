using System.Configuration;

namespace Alrinor.Sprout.Configuration;

/// <summary>
/// A configuration setting that can also be saved back into the persisted store;
/// </summary>
public partial interface ISetting : IReadOnlySetting
{
	/// <summary>
	/// Save the configuration section that was read from the configuration file.
	/// </summary>
	void Save();

	/// <summary>
	/// Save the configuration section that was read from the configuration file.
	/// </summary>
	/// <param name="forceSave">Flags whether to save the settings in all cases even when the configuration section's <see cref="ConfigurationSection.SectionInformation"/> property has not been marked as dirty.</param>
	void Save(bool forceSave);
}
