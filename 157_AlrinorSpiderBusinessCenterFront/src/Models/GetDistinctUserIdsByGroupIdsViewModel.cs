namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	public sealed class GetDistinctUserIdsByGroupIdsViewModel
	{
		/// <summary>
		/// Comma-separated user group ids.
		/// </summary>
		public string SelectedUserGroupIds { get; set; }
	}
}
