/*
 * Carries one article's data between layers: its identity, status and lifetime, name, number and
 * description, subscription and quota flags, and region and pricing details. The two using aliases
 * give the WCF quota code and restriction type shorter names inside this file.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;

    using PopularQuotaCode=Alrinor.Spider.BusinessCenter.WCFInterfaces.QuotaCode;
    
    using PopularRestrictionType=Alrinor.Spider.BusinessCenter.WCFInterfaces.ServicePackageRestrictionType;

    public sealed class ArticleDTO
    {
        public int Id { get; set; }

        public ServicePackageStatus Status { get; set; }

        public ServicePackageLifetime Lifetime { get; set; }

        public string Name { get; set; }

        public string Number { get; set; }

        public string Description { get; set; }

        public bool AutoSubscription { get; set; }

        public bool QuotaOverRun { get; set; }

        public long QuotaLimit { get; set; }

        public PopularQuotaCode? QuotaCode { get; set; }

        /// <summary>
        /// These four properties have internal setters, so only code in this assembly can assign
        /// them.
        /// </summary>
        public PopularRestrictionType RestrictionType { get; internal set; }

        public int RegionsPerSubscription { get; internal set; }

        public int[] Regions { get; internal set; }

        public string Pricing { get; internal set; }
    }
}
