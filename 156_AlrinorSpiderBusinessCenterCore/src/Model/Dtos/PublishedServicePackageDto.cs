/*
 * Presents a published service package with its name, article number, lifetime, description,
 * pricing, picture, quota settings and regions per subscription, plus a flag telling whether it is
 * subscribed.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public sealed class PublishedServicePackageDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ArticleNumber { get; set; }
        public ServicePackageLifetime Lifetime { get; set; }
        public string Description { get; set; }
        public string Pricing { get; set; }

        public Byte[] Picture { get; set; }

        public long QuotaLimit { get; set; }
        public Quota Quota { get; set; }
        public ServicePackageRestrictionType RestrictionType { get; set; }

        public int RegionsPerSubscription { get; set; }

        public bool Subscribed { get; set; }
    }
}
