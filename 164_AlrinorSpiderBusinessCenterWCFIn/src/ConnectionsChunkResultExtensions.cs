using Alrinor.Spider.BusinessCenter.Core.Model;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Defines ConnectionsChunkResult extensions
    /// </summary>
    public static class ConnectionsChunkResultExtensions
    {
        /// <summary>
        /// Converts WCF ConnectionsChunkResult to core model.
        /// </summary>
        /// <param name="wcfModel">The WCF ConnectionsChunkResult</param>
        /// <returns>The core model ConnectionsChunkResult</returns>
        public static BusinessCenter.Core.Model.ConnectionsChunkResult ToCoreModel(this ConnectionsChunkResult wcfModel)
        {
            // A null chunk maps to null rather than to an empty, incomplete chunk.
            if (wcfModel == null)
            {
                return null;
            }

            // IsCompleted is copied as is, so a reader that loops until a completed chunk sees the
            // same flag on both sides. Connections goes through the list overload, so a null list
            // stays null and an empty list stays empty.
            return new BusinessCenter.Core.Model.ConnectionsChunkResult
            {
                IsCompleted = wcfModel.IsCompleted,
                Connections = wcfModel.Connections.ToCoreModel()
            };
        }

        /// <summary>
        /// Converts list of WCF ConnectionsChunkResult to core model.
        /// </summary>
        /// <param name="wcfModels">The list of WCF ConnectionsChunkResult</param>
        /// <returns>The list of core model ConnectionsChunkResult</returns>
        public static IList<BusinessCenter.Core.Model.ConnectionsChunkResult> ToCoreModel(this IList<ConnectionsChunkResult> wcfModels)
        {
            // A null list stays null. Each chunk is converted in order, and a null chunk becomes a
            // null entry.
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts core model to WCF ConnectionsChunkResult.
        /// </summary>
        /// <param name="coreModel">The core model ConnectionsChunkResult</param>
        /// <returns>The WCF ConnectionsChunkResult</returns>
        public static ConnectionsChunkResult ToWcfModel(this BusinessCenter.Core.Model.ConnectionsChunkResult coreModel)
        {
            // Mirrors ToCoreModel: a null core chunk gives null.
            if (coreModel == null)
            {
                return null;
            }

            // Same two fields as ToCoreModel in the other direction. Each connection inside is
            // converted with its nested position.
            return new ConnectionsChunkResult
            {
                IsCompleted = coreModel.IsCompleted,
                Connections = coreModel.Connections.ToWcfModel()
            };
        }

        /// <summary>
        /// Converts list of core model ConnectionsChunkResult to WCF model
        /// </summary>
        /// <param name="coreModels">The list of core model ConnectionsChunkResult</param>
        /// <returns>The list of WCF ConnectionsChunkResult</returns>
        public static IList<ConnectionsChunkResult> ToWcfModel(this IList<BusinessCenter.Core.Model.ConnectionsChunkResult> coreModels)
        {
            // A null list stays null, and chunk order is kept.
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts multiple results of core model ConnectionChunkResult to WCF model.
        /// </summary>
        /// <param name="coreModel">Multiple results of core model ConnectionChunkResult</param>
        /// <returns>The multiple results of WCF ConnectionChunkResult</returns>
        public static MultipleResult<ConnectionsChunkResult> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.ConnectionsChunkResult> coreModel)
        {
            // TotalCount is copied as given, not counted from the converted chunks.
            if (coreModel != null)
            {
                return new MultipleResult<ConnectionsChunkResult>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }

            return null;
        }
    }
}
