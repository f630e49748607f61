/*
 * Converts cluster synchronization requests between the WCF contract and the core model. A request
 * carries only its Clusters list, which is handed to the cluster list converter, so each cluster
 * is converted in full together with its nested data. Null input gives null, and the list and
 * paged overloads apply the single-item converter to each element in order.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ClusterSynchronizationRequestExtensions
    {
        public static CoreModel.ClusterSynchronizationRequest ToCoreModel(this ClusterSynchronizationRequest wcfModel)
        {
            if (wcfModel == null) {
                return null;
            }
            var m = new CoreModel.ClusterSynchronizationRequest();
            // Clusters goes through the list overload, so a null list stays null and each cluster
            // is rebuilt through ClusterExtensions.
            m.Clusters = wcfModel.Clusters.ToCoreModel();
            return m;
        }

        public static IList<CoreModel.ClusterSynchronizationRequest> ToCoreModel(this IList<ClusterSynchronizationRequest> wcfModels)
        {
            if (wcfModels == null) {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static ClusterSynchronizationRequest ToWcfModel(this CoreModel.ClusterSynchronizationRequest coreModel)
        {
            if (coreModel == null) {
                return null;
            }
            var m = new ClusterSynchronizationRequest();
            // ToWcfModel mirrors this step: the cluster list converter builds a new list of WCF
            // clusters.
            m.Clusters = coreModel.Clusters.ToWcfModel();
            return m;
        }

        public static IList<ClusterSynchronizationRequest> ToWcfModel(this IList<CoreModel.ClusterSynchronizationRequest> coreModels)
        {
            if (coreModels == null) {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<ClusterSynchronizationRequest> ToWcfModel(this CoreModel.MultipleResult<CoreModel.ClusterSynchronizationRequest> coreModel)
        {
            // Entries becomes an array in source order, and TotalCount is not recomputed from it.
            return coreModel != null ? new MultipleResult<ClusterSynchronizationRequest> {
                   TotalCount = coreModel.TotalCount,
                   Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(),
            } : null;
        }
    }
}
