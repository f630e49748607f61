/*
 * Pairs a setting's storage metadata with its settable string value.
 */
namespace Alrinor.Sprout.Configuration;
public interface ISettingValuePair
{
	ISettingStorageMetadata Setting { get; }
	string Value { get; set; }
}
