/*
 * Describes a setting for storage, with a hierarchical group name but no declaring type or
 * provider.
 */
namespace Alrinor.Sprout.Configuration;
public interface ISettingStorageMetadata
{
	string DefaultValue { get; }
	string Group { get; }
	string[] HierarchicalGroupName { get; }
	string Manufacturer { get; }
	string Name { get; }
	string Product { get; }
	SettingKind SettingKind { get; }
	System.Type SettingType { get; }
}
