/*
 * Converts product-migration candidates between the WCF contract type and the Core.Model type of
 * the same name, in both directions. Each single-item overload returns null for null input.
 * Otherwise it builds a new target object and assigns its seven properties one by one. The list
 * overloads run that single-item overload on every element into a new List. The MultipleResult
 * overload does the same for Entries and passes TotalCount through.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ProductMigrateCandidateExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.ProductMigrateCandidate ToCoreModel(this ProductMigrateCandidate wcfModel)
        {
            if (wcfModel == null) return null;

            var cm = new Alrinor.Spider.BusinessCenter.Core.Model.ProductMigrateCandidate();
            cm.NewHasDuplicates = wcfModel.NewHasDuplicates;
            cm.OldHasDuplicates = wcfModel.OldHasDuplicates;
            cm.ExistsOnNew = wcfModel.ExistsOnNew;
            cm.ProductName = wcfModel.ProductName;
            cm.RTKType = wcfModel.RTKType;
            cm.RTKFormat = wcfModel.RTKFormat;
            // Articles is assigned directly rather than passed through another mapping, so both
            // models need a type for it that the assignment accepts.
            cm.Articles = wcfModel.Articles;
            return cm;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.ProductMigrateCandidate> ToCoreModel(this System.Collections.Generic.IList<ProductMigrateCandidate> wcfModels)
        {
            if (wcfModels == null) return null;

            // Each element, including a null one, goes to the single-item overload, so null items
            // come out as null and the result keeps the input's count and order.
            return wcfModels
                .Select(m => ToCoreModel(m))
                .ToList();
        }

        public static ProductMigrateCandidate ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.ProductMigrateCandidate coreModel)
        {
            if (coreModel == null) return null;

            var wm = new ProductMigrateCandidate();
            wm.NewHasDuplicates = coreModel.NewHasDuplicates;
            wm.OldHasDuplicates = coreModel.OldHasDuplicates;
            wm.ExistsOnNew = coreModel.ExistsOnNew;
            wm.ProductName = coreModel.ProductName;
            wm.RTKType = coreModel.RTKType;
            wm.RTKFormat = coreModel.RTKFormat;
            wm.Articles = coreModel.Articles;
            return wm;
        }

        public static System.Collections.Generic.IList<ProductMigrateCandidate> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.ProductMigrateCandidate> coreModels)
        {
            if (coreModels == null) return null;

            return coreModels
                .Select(m => ToWcfModel(m))
                .ToList();
        }

        public static MultipleResult<ProductMigrateCandidate> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.ProductMigrateCandidate> coreModel)
        {
            return coreModel == null
                ? null
                : new MultipleResult<ProductMigrateCandidate>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => ToWcfModel(m)).ToArray()
                };
        }
    }
}
