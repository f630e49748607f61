/*
 * Converts ProductStatus values between the WCF contract enum and the Core.Model enum, singly or
 * as lists.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ProductStatusExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.ProductStatus ToCoreModel(this ProductStatus wcfModel)
        {
            // The cast keeps the numeric value, not the member name, so members correspond by
            // number; a value with no matching core member passes through unchanged instead of
            // throwing.
            return (Alrinor.Spider.BusinessCenter.Core.Model.ProductStatus)wcfModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.ProductStatus> ToCoreModel(this System.Collections.Generic.IList<ProductStatus> wcfModels)
        {
            if (wcfModels == null) return null;

            // Enum values can't be null, so only the list itself is null-checked; elements map one
            // to one in order.
            return wcfModels
                .Select(m => m.ToCoreModel())
                .ToList();
        }

        public static ProductStatus ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.ProductStatus coreModel)
        {
            return (ProductStatus)coreModel;
        }

        public static System.Collections.Generic.IList<ProductStatus> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.ProductStatus> coreModels)
        {
            if (coreModels == null) return null;

            return coreModels
                .Select(m => m.ToWcfModel())
                .ToList();
        }
    }
}
