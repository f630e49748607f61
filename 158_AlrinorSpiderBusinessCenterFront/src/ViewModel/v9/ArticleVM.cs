/*
 * Response shapes for articles: ArticlesVM wraps an array of ArticleVM, each carrying status,
 * lifetime, quota and region-restriction settings plus a pricing string.
 */
using Alrinor.Spider.BusinessCenter.Core;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    public sealed class ArticlesVM
    {
        public ArticleVM[] Articles { get; set; }
    }

    public sealed class ArticleVM
    {
        public int Id { get; set; }

        public ArticleStatusVM Status { get; set; }

        public ArticleLifetimeVM Lifetime { get; set; }

        public string Name {get; set;}

        public string Number { get; set; }

        public string Description { get; set; }

        public bool AutoSubscription { get; set; }

        public bool QuotaOverRun { get; set; }

        /// <summary>
        /// In bytes
        /// </summary>
        public long QuotaLimit { get; set; } 

        public QuotaCodeVM QuotaCode { get; set; }

        public ArticleRegionRestrictionVM RestrictionType { get; set;}

        public int RegionsPerSubscription { get; set; }

        /// <summary>
        /// Region ids are plain integers; nothing in this class checks their count against
        /// RegionsPerSubscription.
        /// </summary>
        public int[] Regions { get; set; }

        public string Pricing { get; set; }
    }
}
