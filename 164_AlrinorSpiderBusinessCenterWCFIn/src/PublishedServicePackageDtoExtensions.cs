/*
 * Converts published service package DTOs between the WCF contract and Core.Model.Dtos in both
 * directions. Plain fields are assigned directly. Lifetime, Quota and RestrictionType go through
 * their own ToCoreModel/ToWcfModel extensions, so the Quota mapping in QuotaExtensions, with its
 * QuotaCode cast, runs as part of each package conversion. Null inputs give null, and the list and
 * MultipleResult overloads apply the single-item mapping to each element.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class PublishedServicePackageDtoExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Dtos.PublishedServicePackageDto ToCoreModel(this PublishedServicePackageDto wcfModel)
        {
            if (wcfModel == null) return null;

            var cm = new Alrinor.Spider.BusinessCenter.Core.Model.Dtos.PublishedServicePackageDto();
            cm.Id = wcfModel.Id;
            cm.Name = wcfModel.Name;
            cm.ArticleNumber = wcfModel.ArticleNumber;
            // Lifetime, Quota and RestrictionType are each converted by their own extension
            // method, so what happens to a null or unknown value of theirs is decided in that
            // method.
            cm.Lifetime = wcfModel.Lifetime.ToCoreModel();
            cm.Description = wcfModel.Description;
            cm.Pricing = wcfModel.Pricing;
            cm.Picture = wcfModel.Picture;
            cm.QuotaLimit = wcfModel.QuotaLimit;
            // For Quota, QuotaExtensions returns null when the package has no quota and otherwise
            // builds a new core Quota, converting its Code as well.
            cm.Quota = wcfModel.Quota.ToCoreModel();
            cm.RestrictionType = wcfModel.RestrictionType.ToCoreModel();
            cm.RegionsPerSubscription = wcfModel.RegionsPerSubscription;
            cm.Subscribed = wcfModel.Subscribed;
            return cm;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.PublishedServicePackageDto> ToCoreModel(this System.Collections.Generic.IList<PublishedServicePackageDto> wcfModels)
        {
            if (wcfModels == null) return null;

            // Called on a list of packages, this keeps order and count and maps null items to
            // null.
            return wcfModels
                .Select(m => ToCoreModel(m))
                .ToList();
        }

        public static PublishedServicePackageDto ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Dtos.PublishedServicePackageDto coreModel)
        {
            if (coreModel == null) return null;

            var wm = new PublishedServicePackageDto();
            wm.Id = coreModel.Id;
            wm.Name = coreModel.Name;
            wm.ArticleNumber = coreModel.ArticleNumber;
            wm.Lifetime = coreModel.Lifetime.ToWcfModel();
            wm.Description = coreModel.Description;
            wm.Pricing = coreModel.Pricing;
            wm.Picture = coreModel.Picture;
            wm.QuotaLimit = coreModel.QuotaLimit;
            // This mirrors the inbound mapping field for field, so a property added to one
            // direction needs the same line in the other or it is lost on a round trip.
            wm.Quota = coreModel.Quota.ToWcfModel();
            wm.RestrictionType = coreModel.RestrictionType.ToWcfModel();
            wm.RegionsPerSubscription = coreModel.RegionsPerSubscription;
            wm.Subscribed = coreModel.Subscribed;
            return wm;
        }

        public static System.Collections.Generic.IList<PublishedServicePackageDto> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.PublishedServicePackageDto> coreModels)
        {
            if (coreModels == null) return null;

            return coreModels
                .Select(m => ToWcfModel(m))
                .ToList();
        }

        public static MultipleResult<PublishedServicePackageDto> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.PublishedServicePackageDto> coreModel)
        {
            return coreModel == null
                ? null
                : new MultipleResult<PublishedServicePackageDto>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => ToWcfModel(m)).ToArray()
                };
        }
    }
}
