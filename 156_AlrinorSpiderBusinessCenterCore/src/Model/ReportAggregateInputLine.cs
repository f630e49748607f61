/*
 * One report line naming a subscription, an article number, a user name and a company.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class ReportAggregateInputLine
    {
        public string SubscriptionId { get; set; }

        public string ArticleNumber { get; set; }

        public string UserName { get; set; }

        public string Company { get; set; }
    }
}
