/*
 * Converts connections query results between the WCF and core model types. TotalCount is copied
 * unchanged, and the Connections collection goes through the matching connection conversion
 * extension. The list and paged-result overloads call the single-item conversion for each element.
 * A null input at any level yields null instead of an exception, except a null Entries inside a
 * non-null paged result.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ConnectionsQueryResultExtensions
    {
        public static BusinessCenter.Core.Model.ConnectionsQueryResult ToCoreModel(this ConnectionsQueryResult wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            // TotalCount is kept from the source, not recounted from Connections. A result holding
            // 20 connections with a TotalCount of 500 passes through exactly so.
            BusinessCenter.Core.Model.ConnectionsQueryResult coreModel = new BusinessCenter.Core.Model.ConnectionsQueryResult
            {
                Connections = wcfModel.Connections.ToCoreModel(),
                TotalCount = wcfModel.TotalCount
            };

            return coreModel;
        }

        public static IList<BusinessCenter.Core.Model.ConnectionsQueryResult> ToCoreModel(this IList<ConnectionsQueryResult> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static ConnectionsQueryResult ToWcfModel(this BusinessCenter.Core.Model.ConnectionsQueryResult coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            ConnectionsQueryResult wcfModel = new ConnectionsQueryResult
            {
                Connections = coreModel.Connections.ToWcfModel(),
                TotalCount = coreModel.TotalCount
            };

            return wcfModel;
        }

        public static IList<ConnectionsQueryResult> ToWcfModel(this IList<BusinessCenter.Core.Model.ConnectionsQueryResult> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// This class converts the paged wrapper only from core to WCF; there is no matching
        /// ToCoreModel for it.
        /// </summary>
        public static MultipleResult<ConnectionsQueryResult> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.ConnectionsQueryResult> coreModel)
        {
            if (coreModel != null)
            {
                return new MultipleResult<ConnectionsQueryResult>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }

            return null;
        }
    }
}
