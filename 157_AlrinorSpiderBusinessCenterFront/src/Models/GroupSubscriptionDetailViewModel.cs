namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// One group subscription of a user group as the add and edit pages show it; dates are texts
	/// in the invariant culture, Status is the numeric group subscription status.
	/// </summary>
	public sealed class GroupSubscriptionDetailViewModel
	{
		public string GroupSubscriptionId { get; set; }

		public int UserGroupId { get; set; }

		public int PackageId { get; set; }

		public int Status { get; set; }

		public string CreationDate { get; set; }

		public string StartDate { get; set; }

		public string ArticleNumber { get; set; }

		public string PackageName { get; set; }

		public string UserGroupName { get; set; }
	}
}
