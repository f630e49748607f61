/*
 * Converts the per-item results of a bulk action between the WCF contract and the core DTO, in
 * both directions. Each result carries an item identifier and name, a status message, a status
 * type and the list of field changes. The first three are copied as they stand, while the status
 * type and the changes go through their own conversion extensions. The list and MultipleResult
 * overloads reuse the single-object mapper, and null input yields null.
 */
using System.Linq;
 
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;
using ServiceModel = Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class BulkActionResponseDtoExtensions
    {
        public static ServiceModel.BulkActionResponseDto ToCoreModel(this BulkActionResponseDto wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            var m = new ServiceModel.BulkActionResponseDto();

            // ItemId, ItemName and ActionStatusMessage are copied without conversion, so both
            // models must declare compatible types for them.
            m.ItemId = wcfModel.ItemId;
            m.ItemName = wcfModel.ItemName;
            m.ActionStatusMessage = wcfModel.ActionStatusMessage;
            // The status type and the changes are converted through the ToCoreModel extension that
            // matches each member's type.
            m.ActionStatusType = wcfModel.ActionStatusType.ToCoreModel();
            m.BulkActionChanges = wcfModel.BulkActionChanges.ToCoreModel();

            return m;
        }

        public static System.Collections.Generic.IList<ServiceModel.BulkActionResponseDto> ToCoreModel(this System.Collections.Generic.IList<BulkActionResponseDto> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static BulkActionResponseDto ToWcfModel(this ServiceModel.BulkActionResponseDto coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var m = new BulkActionResponseDto();

            m.ItemId = coreModel.ItemId;
            m.ItemName = coreModel.ItemName;
            m.ActionStatusMessage = coreModel.ActionStatusMessage;
            m.ActionStatusType = coreModel.ActionStatusType.ToWcfModel();
            m.BulkActionChanges = coreModel.BulkActionChanges.ToWcfModel();

            return m;
        }

        public static System.Collections.Generic.IList<BulkActionResponseDto> ToWcfModel(this System.Collections.Generic.IList<ServiceModel.BulkActionResponseDto> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Builds a new List in input order, and null elements stay null.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<BulkActionResponseDto> ToWcfModel(this CoreModel.MultipleResult<ServiceModel.BulkActionResponseDto> coreModel)
        {
            // A null Entries is not guarded and makes Select throw ArgumentNullException, and
            // TotalCount is passed through without being recomputed.
            return coreModel == null
                       ? null
                       : new MultipleResult<BulkActionResponseDto>
                       {
                           TotalCount = coreModel.TotalCount,
                           Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                       };
        }
    }
}
