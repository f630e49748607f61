/*
 * Converts bulk-action requests between the WCF contract and the core DTO in both directions.
 * Neither direction copies a member as it stands: the details list, the action type and the
 * request type each pass through their own conversion extension. The list overloads and the
 * MultipleResult overload apply the single-object mapper to every element, and null input yields
 * null.
 */
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;
using ServiceModel = Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class BulkActionRequestDtoExtensions
    {
        public static ServiceModel.BulkActionRequestDto ToCoreModel(this BulkActionRequestDto wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            var m = new ServiceModel.BulkActionRequestDto();

            m.BulkActionDetailsList = wcfModel.BulkActionDetailsList.ToCoreModel();
            m.BulkActionType = wcfModel.BulkActionType.ToCoreModel();
            m.BulkActionRequestType = wcfModel.BulkActionRequestType.ToCoreModel();

            return m;
        }

        public static System.Collections.Generic.IList<ServiceModel.BulkActionRequestDto> ToCoreModel(this System.Collections.Generic.IList<BulkActionRequestDto> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Mirrors ToCoreModel member for member, so a request that goes through both methods keeps
        /// its three members as far as their own mappers preserve them.
        /// </summary>
        public static BulkActionRequestDto ToWcfModel(this ServiceModel.BulkActionRequestDto coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var m = new BulkActionRequestDto();

            m.BulkActionDetailsList = coreModel.BulkActionDetailsList.ToWcfModel();
            m.BulkActionType = coreModel.BulkActionType.ToWcfModel();
            m.BulkActionRequestType = coreModel.BulkActionRequestType.ToWcfModel();

            return m;
        }

        public static System.Collections.Generic.IList<BulkActionRequestDto> ToWcfModel(this System.Collections.Generic.IList<ServiceModel.BulkActionRequestDto> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Produces a new List that keeps the input order, and a null element maps to null.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<BulkActionRequestDto> ToWcfModel(this CoreModel.MultipleResult<ServiceModel.BulkActionRequestDto> coreModel)
        {
            // TotalCount is forwarded unchanged, and a null Entries throws ArgumentNullException
            // from Select rather than returning null.
            return coreModel == null
                       ? null
                       : new MultipleResult<BulkActionRequestDto>
                       {
                           TotalCount = coreModel.TotalCount,
                           Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                       };
        }
    }
}
