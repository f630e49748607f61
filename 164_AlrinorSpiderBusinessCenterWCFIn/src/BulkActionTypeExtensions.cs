/*
 * Translates the bulk action enum between the WCF contract and the core model, one value or a
 * whole list at a time, by casting the underlying numeric value.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class BulkActionTypeExtensions
    {		
        public static BusinessCenter.Core.Model.Dtos.BulkActionType ToCoreModel(this BulkActionType wcfModel)
        {
            // The cast keeps the numeric value, not the member name, so a value with no matching
            // member in the core enum still converts without error.
            return (BusinessCenter.Core.Model.Dtos.BulkActionType)wcfModel;
        }

        public static IList<BusinessCenter.Core.Model.Dtos.BulkActionType> ToCoreModel(this IList<BulkActionType> wcfModels)
        {
            if (wcfModels == null) 
                return null;
            // A null list gives null. An empty list gives a new empty list, and order is kept.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

		
        public static BulkActionType ToWcfModel(this BusinessCenter.Core.Model.Dtos.BulkActionType coreModel)
        {
            return (BulkActionType)coreModel;
        }

        public static IList<BulkActionType> ToWcfModel(this IList<BusinessCenter.Core.Model.Dtos.BulkActionType> coreModels)
        {
            if (coreModels == null) 
                return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
