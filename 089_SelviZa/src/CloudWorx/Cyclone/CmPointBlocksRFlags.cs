namespace SelviZa.CloudWorx.Cyclone
{
	public partial class CmPointBlocks
	{
		/// <summary>
		/// The flags of OptimizeForRenderer: the display colors changed, the visibility changed.
		/// </summary>
		public static class RFlags
		{
			public const int AppearanceChange = 1;
			public const int VisibilityChange = 2;
		}
	}
}
