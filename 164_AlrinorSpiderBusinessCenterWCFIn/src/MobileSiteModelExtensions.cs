/*
 * Converts mobile site entries between the service-contract types in this namespace and the
 * Core.Model types, in both directions. The single-object converters copy Id, Url and Label and
 * pass Image through its own ToCoreModel or ToWcfModel. The list overloads and the MultipleResult
 * overload reuse the single-object converters for each element. Null input gives null output at
 * every level, so callers can chain these methods on nested values without checks of their own.
 */
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class MobileSiteModelExtensions
    {
        public static CoreModel.MobileSiteModel ToCoreModel(this MobileSiteModel wcfModel)
        {
            // These are extension methods, so they can be called on a null reference without
            // throwing; this guard is what makes a null input come back as null.
            if (wcfModel == null) return null;
            return new CoreModel.MobileSiteModel
            {
                Id = wcfModel.Id,
                Url = wcfModel.Url,
                Label = wcfModel.Label,
                Image = wcfModel.Image.ToCoreModel()
            };
        }

        public static System.Collections.Generic.IList<CoreModel.MobileSiteModel> ToCoreModel(this System.Collections.Generic.IList<MobileSiteModel> wcfModels)
        {
            if (wcfModels == null) return null;
            // Each element is converted by the single-object overload, so a null entry stays a
            // null entry and the output list has the same count and order as the input.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static MobileSiteModel ToWcfModel(this CoreModel.MobileSiteModel coreModel)
        {
            if (coreModel == null) return null;
           return new MobileSiteModel
            {
                Id = coreModel.Id,
                Url = coreModel.Url,
                Label = coreModel.Label,
                Image = coreModel.Image.ToWcfModel()
            };
        }

        public static System.Collections.Generic.IList<MobileSiteModel> ToWcfModel(this System.Collections.Generic.IList<CoreModel.MobileSiteModel> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<MobileSiteModel> ToWcfModel(this CoreModel.MultipleResult<CoreModel.MobileSiteModel> coreModel)
        {
            if (coreModel == null) return null;
            // TotalCount is carried over unchanged rather than counted from Entries. Entries has
            // no null check, so it must be non-null here; the result stores it as an array, while
            // the list overloads return a List.
            return new MultipleResult<MobileSiteModel>
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
