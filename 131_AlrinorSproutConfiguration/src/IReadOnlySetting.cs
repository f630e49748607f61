using System.Configuration;

namespace Alrinor.Sprout.Configuration;

/// <summary>
/// Providing services for a read only configuration setting. 
/// </summary>
public interface IReadOnlySetting
{
	/// <summary>
	/// Reloads the setting.
	/// </summary>
	void Reload();
}
