/*
 * Converts product-migration candidate results, which are a product list plus a total count,
 * between the WCF contract and Core.Model types in both directions. The single-item overloads hand
 * the nested Products list to the ProductMigrateCandidate list mappings, so one call converts the
 * whole result. The list and MultipleResult overloads reuse the single-item overloads element by
 * element.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ProductMigrateCandidateResultExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.ProductMigrateCandidateResult ToCoreModel(this ProductMigrateCandidateResult wcfModel)
        {
            if (wcfModel == null) return null;

            var cm = new Alrinor.Spider.BusinessCenter.Core.Model.ProductMigrateCandidateResult();
            // Products goes through the list ToCoreModel in ProductMigrateCandidateExtensions,
            // which returns null for a null list, so a result without a product list keeps it null
            // instead of throwing.
            cm.Products = wcfModel.Products.ToCoreModel();
            cm.TotalCount = wcfModel.TotalCount;
            return cm;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.ProductMigrateCandidateResult> ToCoreModel(this System.Collections.Generic.IList<ProductMigrateCandidateResult> wcfModels)
        {
            if (wcfModels == null) return null;

            return wcfModels
                .Select(m => ToCoreModel(m))
                .ToList();
        }

        public static ProductMigrateCandidateResult ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.ProductMigrateCandidateResult coreModel)
        {
            if (coreModel == null) return null;

            var wm = new ProductMigrateCandidateResult();
            // The reverse direction uses the matching list ToWcfModel, so each candidate in
            // Products is rebuilt as a new WCF object.
            wm.Products = coreModel.Products.ToWcfModel();
            wm.TotalCount = coreModel.TotalCount;
            return wm;
        }

        public static System.Collections.Generic.IList<ProductMigrateCandidateResult> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.ProductMigrateCandidateResult> coreModels)
        {
            if (coreModels == null) return null;

            return coreModels
                .Select(m => ToWcfModel(m))
                .ToList();
        }

        public static MultipleResult<ProductMigrateCandidateResult> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.ProductMigrateCandidateResult> coreModel)
        {
            return coreModel == null
                ? null
                : new MultipleResult<ProductMigrateCandidateResult>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => ToWcfModel(m)).ToArray()
                };
        }
    }
}
