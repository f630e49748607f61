/*
 * Holds plain settable properties with no checks or logic, so each field keeps whatever value the
 * code that fills the row gives it.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// One row of the distribution channels table.
	/// </summary>
	public sealed class DistributionChannelVM
	{
		public int SNo { get; set; }

		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public string CompanyName { get; set; }

		public string CompanyNo { get; set; }

		/// <summary>
		/// Both counts stay zero unless set, since int properties default to zero.
		/// </summary>
		public int MembersCount { get; set; }

		public int SubscriptionsCount { get; set; }
	}
}
