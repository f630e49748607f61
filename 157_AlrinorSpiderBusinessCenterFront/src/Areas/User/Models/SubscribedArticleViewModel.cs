/*
 * Describes a held article: its id, region restriction, regions allowed per subscription, and
 * assigned region ids kept in one string.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models
{
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;

    public class SubscribedArticleViewModel
    {
		public int ArticleId
		{
			get; set;
		}
        public ServicePackageRestrictionType RestrictionType
		{
			get; set;
		}
		public int RegionsPerSubscription
		{
			get; set;
		}
		public string AssignedRegionIds
		{
			get; set;
		}
    }
}
