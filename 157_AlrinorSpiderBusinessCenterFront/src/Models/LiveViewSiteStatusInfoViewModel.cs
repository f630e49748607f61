namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// The share of reference sites with a fixed position, with the bounds the system panel
	/// colours it by.
	/// </summary>
	public sealed class LiveViewSiteStatusInfoViewModel
	{
		public double FixedSiteLowerboundThreshold { get; set; }

		public double FixedSiteUpperboundThreshold { get; set; }

		public double FixedSitePercentage { get; set; }
	}
}
