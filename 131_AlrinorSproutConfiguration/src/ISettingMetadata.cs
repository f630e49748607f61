/*
 * Describes one setting by its declaring and value types, kind, default, grouping and storage
 * provider.
 */
namespace Alrinor.Sprout.Configuration;
public interface ISettingMetadata
{
	System.Type DeclaringType { get; }
	string DefaultValue { get; }
	string Group { get; }
	string Manufacturer { get; }
	string Name { get; }
	string Product { get; }
	ISettingStorageProvider Provider { get; }
	SettingKind SettingKind { get; }
	System.Type SettingType { get; }
}
