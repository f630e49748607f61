/*
 * Maps the bulk-action request type between its WCF and core forms by explicit cast; the list
 * overloads map each element and return null for a null list.
 */
using System.Linq;
using ServiceModel = Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class BulkActionRequestTypeExtensions
    {
        /// <summary>
        /// Unlike the class mappers, this makes no null check; if both types are enums, the cast
        /// keeps the underlying number, so a WCF value whose number has no core member passes
        /// through unnamed.
        /// </summary>
        public static ServiceModel.BulkActionRequestType ToCoreModel(this BulkActionRequestType wcfModel)
        {
            return (ServiceModel.BulkActionRequestType)wcfModel;
        }

        public static System.Collections.Generic.IList<ServiceModel.BulkActionRequestType> ToCoreModel(this System.Collections.Generic.IList<BulkActionRequestType> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static BulkActionRequestType ToWcfModel(this ServiceModel.BulkActionRequestType coreModel)
        {
            return (BulkActionRequestType)coreModel;
        }

        public static System.Collections.Generic.IList<BulkActionRequestType> ToWcfModel(this System.Collections.Generic.IList<ServiceModel.BulkActionRequestType> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
