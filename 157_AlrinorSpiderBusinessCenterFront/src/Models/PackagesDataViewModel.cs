/*
 * Flat row of display data for one service package: its identity, status, article, lifetime,
 * description and pricing text, quota limit and quota object, restriction type, enterprise flag,
 * and whether its article has at least one product.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class PackagesDataViewHelper
    {
        public int Id { get; set; }
        public int SNo { get; set; }
        public int Status { get; set; }
        public string Name { get; set; }
        public string ArticleNumber { get; set; }
        public string Lifetime { get; set; }
        public string Description { get; set; }
        public string Pricing { get; set; }
        public long QuotaLimit { get; set; }
        public Quota PQuota { get; set; }
        public bool DoesArticleHaveAtleastOneProduct { get; set; }
        public ServicePackageRestrictionType RestrictionType { get; set; }
        public bool IsEnterprise { get; set; }
    }
}
