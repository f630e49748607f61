/*
 * Converts a MobileSites container, which holds a Sites list and a TotalCount, between the
 * contract and Core.Model types in both directions. Sites is mapped through the MobileSiteModel
 * list overloads, so each site and its Image are converted as well. The list and MultipleResult
 * overloads apply the single-object converters to each element, and null input gives null output.
 */
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class MobileSitesExtensions
    {
        public static CoreModel.MobileSites ToCoreModel(this MobileSites wcfModel)
        {
            if (wcfModel == null) return null;
            // Because Sites goes through the MobileSiteModel list overload, a null Sites stays
            // null, and the result holds new site objects rather than the source list.
            return new CoreModel.MobileSites
            {
                Sites = wcfModel.Sites.ToCoreModel(),
                TotalCount = wcfModel.TotalCount
            };
        }

        public static System.Collections.Generic.IList<CoreModel.MobileSites> ToCoreModel(this System.Collections.Generic.IList<MobileSites> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static MobileSites ToWcfModel(this CoreModel.MobileSites coreModel)
        {
            if (coreModel == null) return null;
            return new MobileSites
            {
                Sites = coreModel.Sites.ToWcfModel(),
                TotalCount = coreModel.TotalCount
            };
        }

        public static System.Collections.Generic.IList<MobileSites> ToWcfModel(this System.Collections.Generic.IList<CoreModel.MobileSites> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<MobileSites> ToWcfModel(this CoreModel.MultipleResult<CoreModel.MobileSites> coreModel)
        {
            if (coreModel == null) return null;
            // The outer TotalCount comes from the MultipleResult and is independent of each
            // entry's own TotalCount. For example, a page of 3 MobileSites entries can report 40.
            return new MultipleResult<MobileSites>
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
