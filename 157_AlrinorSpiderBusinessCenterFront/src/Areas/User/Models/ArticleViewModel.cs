/*
 * Carries one package article for display: identity, names, lifetime, quota limit, description,
 * pricing and picture, plus the region restriction type, allowed regions per subscription, the
 * selectable regions and a region-id-to-geography map.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models
{
    using System.Collections.Generic;
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;

    public class ArticleViewModel
    {
		public int ArticleId
		{
			get; set;
		}
		/// <summary>
		/// Gets and sets the Alrinor SAP article number
		/// </summary>
		public string ArticleNumber
		{
			get; set;
		}
		public string ArticleName
		{
			get; set;
		}
		public string Lifetime
		{
			get; set;
		}
		public long QuotaLimit
		{
			get; set;
		}
		public string Description
		{
			get; set;
		}
		public string Pricing
		{
			get; set;
		}
        public string ArticlePicture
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
        public IEnumerable<Region> Regions
        {
            get; set;
        }

        /// <summary>
        /// Nullable, so an article may carry no quota code at all.
        /// </summary>
        public QuotaCode? QuotaCode
        {
            get; set;
        }

		public IDictionary<int, string> RegionGeography
		{
			get; set;
		}
    }
}
