/*
 * Request data for checking member subscriptions: a group id, plus the user selection and package
 * ids, each passed as one string.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class CheckMemberSubscriptionsByGroupIdAndUserIdsViewModel
    {
        public int GroupId { get; set; }
        public string CurrentUserSelection { get; set; }
        public string ActivatedGroupSubscriptionPackageIds { get; set; }
    }
}
