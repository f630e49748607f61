/*
 * Converts connections streaming results between the WCF and core model types by copying SessionId
 * and TotalCount, with no nested objects to convert. The list overloads and the paged wrapper call
 * the single-item conversion for each element. They keep the order and map null elements to null.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ConnectionsStreamingResultExtensions
    {
        public static BusinessCenter.Core.Model.ConnectionsStreamingResult ToCoreModel(this ConnectionsStreamingResult wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            // Both fields are copied as values. Nothing checks that SessionId is set or that
            // TotalCount is non-negative, so whatever the source holds passes through unchanged.
            BusinessCenter.Core.Model.ConnectionsStreamingResult coreModel = new BusinessCenter.Core.Model.ConnectionsStreamingResult
            {
                SessionId = wcfModel.SessionId,
                TotalCount = wcfModel.TotalCount
            };

            return coreModel;
        }

        public static IList<BusinessCenter.Core.Model.ConnectionsStreamingResult> ToCoreModel(this IList<ConnectionsStreamingResult> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static ConnectionsStreamingResult ToWcfModel(this BusinessCenter.Core.Model.ConnectionsStreamingResult coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            ConnectionsStreamingResult wcfModel = new ConnectionsStreamingResult
            {
                SessionId = coreModel.SessionId,
                TotalCount = coreModel.TotalCount
            };

            return wcfModel;
        }

        public static IList<ConnectionsStreamingResult> ToWcfModel(this IList<BusinessCenter.Core.Model.ConnectionsStreamingResult> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // A null element in the list gives a null element in the output, because ToWcfModel
            // returns null for it instead of throwing.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<ConnectionsStreamingResult> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.ConnectionsStreamingResult> coreModel)
        {
            if (coreModel != null)
            {
                // Entries becomes an array. The wrapper's TotalCount is copied on its own, apart
                // from each entry's own TotalCount.
                return new MultipleResult<ConnectionsStreamingResult>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }

            return null;
        }
    }
}
