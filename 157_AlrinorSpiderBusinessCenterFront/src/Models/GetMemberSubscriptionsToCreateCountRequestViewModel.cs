/*
 * Request carrying a user group id and a package id.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	public sealed class GetMemberSubscriptionsToCreateCountRequestViewModel
	{
		public int UserGroupId { get; set; }

		public int PackageId { get; set; }
	}
}
