namespace Alrinor.Sprout.Configuration;

public partial interface ISetting
{
	/// <summary>
	/// The description (and, when writing, the value) of the setting that is stored.
	/// </summary>
	ISettingMetadata Metadata { get; set; }
}
