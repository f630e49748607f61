/*
 * Converts cluster-to-site link records between the WCF contract and the core model. Each link
 * keeps both key ids and also converts the Cluster and Site objects it refers to. The cluster
 * converter may in turn convert that cluster's sites and backing links, so one link can pull in a
 * large part of the graph. Null input returns null, and lists and paged results reuse the
 * single-item converter.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ClustersXSitesExtensions
    {
        public static CoreModel.ClustersXSites ToCoreModel(this ClustersXSites wcfModel)
        {
            if (wcfModel == null) {
                return null;
            }
            var m = new CoreModel.ClustersXSites();
            m.ClusterId = wcfModel.ClusterId;
            // ClusterId is copied whether or not Cluster is null, since the cluster converter
            // simply returns null for a null cluster.
            m.Cluster = wcfModel.Cluster.ToCoreModel();
            m.SiteId = wcfModel.SiteId;
            m.Site = wcfModel.Site.ToCoreModel();
            return m;
        }

        public static IList<CoreModel.ClustersXSites> ToCoreModel(this IList<ClustersXSites> wcfModels)
        {
            if (wcfModels == null) {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static ClustersXSites ToWcfModel(this CoreModel.ClustersXSites coreModel)
        {
            if (coreModel == null) {
                return null;
            }
            var m = new ClustersXSites();
            m.ClusterId = coreModel.ClusterId;
            // The order matches ToCoreModel: the ids come first, each followed by its converted
            // object.
            m.Cluster = coreModel.Cluster.ToWcfModel();
            m.SiteId = coreModel.SiteId;
            m.Site = coreModel.Site.ToWcfModel();
            return m;
        }

        public static IList<ClustersXSites> ToWcfModel(this IList<CoreModel.ClustersXSites> coreModels)
        {
            if (coreModels == null) {
                return null;
            }

            // Each link is converted independently, so two links to the same cluster yield two
            // separate converted clusters.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<ClustersXSites> ToWcfModel(this CoreModel.MultipleResult<CoreModel.ClustersXSites> coreModel)
        {
            return coreModel != null ? new MultipleResult<ClustersXSites> {
                   TotalCount = coreModel.TotalCount,
                   Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(),
            } : null;
        }
    }
}
