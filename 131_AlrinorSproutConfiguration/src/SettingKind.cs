/*
 * Kinds of setting, such as user, application, machine or branding values.
 */
namespace Alrinor.Sprout.Configuration;
public enum SettingKind
{
	UserSetting,
	ApplicationSetting,
	SecureApplicationSetting,
	Branding,
	MachineSetting,
	PersistenceCatalog,
	System,
	Runtime,
	Default,
	EnumerableEntries
}
