/*
 * Maps bulk-action status values between the WCF and core forms by explicit cast; the list
 * overloads convert each element into a new List and return null for a null list.
 */
using System.Linq;
using ServiceModel = Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class BulkActionStatusExtensions
    {
        public static ServiceModel.BulkActionStatus ToCoreModel(this BulkActionStatus wcfModel)
        {
            // The cast alone does the mapping, with no null check or validation; for enums it
            // keeps the underlying number, so matching members must share numeric values.
            return (ServiceModel.BulkActionStatus)wcfModel;
        }

        public static System.Collections.Generic.IList<ServiceModel.BulkActionStatus> ToCoreModel(this System.Collections.Generic.IList<BulkActionStatus> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static BulkActionStatus ToWcfModel(this ServiceModel.BulkActionStatus coreModel)
        {
            return (BulkActionStatus)coreModel;
        }

        public static System.Collections.Generic.IList<BulkActionStatus> ToWcfModel(this System.Collections.Generic.IList<ServiceModel.BulkActionStatus> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
