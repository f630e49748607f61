namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// These provider names are plain strings and are compared as such, so the exact spelling and
	/// casing must stay as they are.
	/// </summary>
	public static class GNSSDataProvider
	{
	    /// <summary>
	    /// The unavco
	    /// </summary>
	    public const string UNAVCO = "UNAVCO";

		/// <summary>
		/// The NGS
		/// </summary>
		public const string NGS = "NGS";

		/// <summary>
		/// The sopac
		/// </summary>
		public const string SOPAC = "SOPAC";

		/// <summary>
		/// The smart net
		/// </summary>
		public const string SmartNet = "SmartNet";
		/// <summary>
		/// The smart net on premise
		/// </summary>
		public const string SmartNetOnPremise = "SmartNetOnPremise";

		/// <summary>
		/// The RGP
		/// </summary>
		public const string RGP = "RGP";
		/// <summary>
		/// The ga
		/// </summary>
		public const string GA = "GA";
	} // GNSSDataProvider
} // Alrinor.Sprout.Dom.Gnss
