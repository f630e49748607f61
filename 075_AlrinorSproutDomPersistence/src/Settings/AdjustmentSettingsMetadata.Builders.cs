namespace Alrinor.Sprout.Dom.Persistence.Settings
{
	using Alrinor.Sprout.Utility;

	public sealed partial class AdjustmentSettingsMetadata
	{
		/// <summary>
		/// Full equality of the adjustment settings: every public property that the class declares.
		/// </summary>
		public static EqualsBuilder<AdjustmentSettings> GetEqualsBuilder()
		{
			return new EqualsBuilder<AdjustmentSettings>().IncludeAllPublic(false).Compile();
		}

		/// <summary>
		/// The hash over the same properties as <see cref="GetEqualsBuilder"/>.
		/// </summary>
		public static HashCodeBuilder<AdjustmentSettings> GetHashBuilder()
		{
			return new HashCodeBuilder<AdjustmentSettings>().IncludeAllPublic(false);
		}
	}
}
