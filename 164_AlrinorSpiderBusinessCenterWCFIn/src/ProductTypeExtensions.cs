/*
 * Converts ProductType enum values between the WCF contract and Core.Model, for single values and
 * for lists.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ProductTypeExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.ProductType ToCoreModel(this ProductType wcfModel)
        {
            // This is a plain numeric cast: members with equal values correspond whatever their
            // names, and an out-of-range value is carried over as a bare number rather than
            // rejected.
            return (Alrinor.Spider.BusinessCenter.Core.Model.ProductType)wcfModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.ProductType> ToCoreModel(this System.Collections.Generic.IList<ProductType> wcfModels)
        {
            if (wcfModels == null) return null;

            return wcfModels
                .Select(m => m.ToCoreModel())
                .ToList();
        }

        public static ProductType ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.ProductType coreModel)
        {
            return (ProductType)coreModel;
        }

        public static System.Collections.Generic.IList<ProductType> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.ProductType> coreModels)
        {
            if (coreModels == null) return null;

            // Each element goes through the single-value cast into a new list, so later changes to
            // the result leave the input list untouched.
            return coreModels
                .Select(m => m.ToWcfModel())
                .ToList();
        }
    }
}
