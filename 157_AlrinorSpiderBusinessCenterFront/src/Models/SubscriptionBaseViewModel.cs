/*
 * Defines the subscription fields shared by several views, with dates kept as strings, and an
 * overview row that adds user, package, group, channel and dealer details.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class SubscriptionBase
    {
        public string SubscriptionId { get; set; }
        public string StartDate { get; set; }
        /// <summary>
        /// Status is a plain int. SubscriptionDetailViewModel compares its own int Status against
        /// SubscriptionStatus values cast to int.
        /// </summary>
        public int Status { get; set; }
        public long QuotaLimit { get; set; }
    }

    public class SubscriptionOverviewViewModel : SubscriptionBase
    {
        public int SNo { get; set; }
        public string ExpiryDate { get; set; }
        public string Company { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string ArticleNumber { get; set; }
        public string PackageName { get; set; }
        public int PackageId { get; set; }
        public int UserId { get; set; }
        public string CreatedByUser { get; set; }
        public string CreationDate { get; set; }
        public int UserGroupId { get; set; }
        public string GroupName { get; set; }
        public string DistributionChannelName { get; set; }
        public string DealerName { get; set; }
    } 
}
