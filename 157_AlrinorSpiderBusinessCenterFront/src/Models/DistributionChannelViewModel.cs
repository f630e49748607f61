using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	public sealed class DistributionChannelViewModel
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public string CompanyName { get; set; }

		public string SupportMail { get; set; }

		public string SupportHoline { get; set; }

		public ThemeViewModel Themes { get; set; }

		/// <summary>
		/// The direct channel is the one with the reserved id.
		/// </summary>
		public bool IsDirect => Id == DistributionChannel.Direct;
	}
}
