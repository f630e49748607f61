/*
 * Holds a package id, a display mode, a start date as text, a remaining amount and an expected
 * article number.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class SubscriptionPackageLookupViewModel
    {
        public int PackageId { get; set; }
        public string DisplayMode { get; set; }
        public string SubscriptionStartDate { get; set; }
        public long Remaining { get; set; }
        public string ExpectedArticleNumber { get; set; }
    }
}
