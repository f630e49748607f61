/*
 * Converts site identifiers between the WCF contract type SiteUniqueId and the core model type of
 * the same name, in both directions, singly, as lists and as MultipleResult pages. The
 * single-object methods do the field copying, and the list and page overloads only loop over them,
 * so a field added to either type must be added to both single-object initializers.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Linq;
    using System.Collections.Generic;

    public static class SiteUniqueIdExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.SiteUniqueId ToCoreModel(this SiteUniqueId wcfModel)
        {
            if (wcfModel == null) { return null; }
            // Object initializers assign in written order, so SiteIdBackingField is set before the
            // SiteId setter runs.
            return new Alrinor.Spider.BusinessCenter.Core.Model.SiteUniqueId { SiteIdBackingField = wcfModel.SiteIdBackingField, SiteId = wcfModel.SiteId, SiteServerHostName = wcfModel.SiteServerHostName };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.SiteUniqueId> ToCoreModel(this IList<SiteUniqueId> wcfModels)
        {
            if (wcfModels == null) { return null; }
            // This returns a new List in the same order, and a null element becomes a null entry
            // because the single-object overload returns null for it.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SiteUniqueId ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.SiteUniqueId coreModel)
        {
            if (coreModel == null) { return null; }
            return new SiteUniqueId { SiteIdBackingField = coreModel.SiteIdBackingField, SiteId = coreModel.SiteId, SiteServerHostName = coreModel.SiteServerHostName };
        }

        public static IList<SiteUniqueId> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.SiteUniqueId> coreModels)
        {
            if (coreModels == null) { return null; }
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<SiteUniqueId> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.SiteUniqueId> coreModel)
        {
            return coreModel == null ? null : new MultipleResult<SiteUniqueId> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
