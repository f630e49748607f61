/*
 * Links a subscription to a region; the UserId and ServicePackageId pair matches a Subscription's
 * own fields.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	public class SubscriptionsXRegions
	{
        public int UserId { get; set; }

        public int ServicePackageId { get; set; }

        public Subscription Subscription { get; set; }

		public int RegionId { get; set; }

		public Region Region { get; set; }
	}
}
