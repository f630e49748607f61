/*
 * Copies cluster records between the WCF contract and the core model in both directions. Each
 * direction builds a new Cluster and assigns the scalar fields directly. It passes the collections
 * and the network server to their own ToCoreModel or ToWcfModel extensions, so one call converts
 * the whole object graph that can be reached from the cluster. Null input gives null at this
 * level, and the list and paged overloads wrap the single-item converter.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ClusterExtensions
    {
        public static CoreModel.Cluster ToCoreModel(this Cluster wcfModel)
        {
            if (wcfModel == null) {
                return null;
            }
            var m = new CoreModel.Cluster();
            m.Id = wcfModel.Id;
            m.ClusterId = wcfModel.ClusterId;
            m.ClusterName = wcfModel.ClusterName;
            m.ClusterServerHostname = wcfModel.ClusterServerHostname;
            m.ClusterServerPort = wcfModel.ClusterServerPort;
            // Nested collections use their own converters, which walk further into the graph.
            // Nothing here tracks visited objects, so an object reached by two paths is converted
            // each time it is reached.
            m.SatelliteSystems = wcfModel.SatelliteSystems.ToCoreModel();
            m.IsStarted = wcfModel.IsStarted;
            m.ClusterSites = wcfModel.ClusterSites.ToCoreModel();
            m.Cells = wcfModel.Cells.ToCoreModel();
            m.NetworkServerId = wcfModel.NetworkServerId;
            m.NetworkServerHostname = wcfModel.NetworkServerHostname;
            // ClusterSiteIds is assigned as it is, not converted, so both models hold the same
            // value; ToWcfModel does the same.
            m.ClusterSiteIds = wcfModel.ClusterSiteIds;
            m.ClusterSitesBacking = wcfModel.ClusterSitesBacking.ToCoreModel();
            m.NetworkServer = wcfModel.NetworkServer.ToCoreModel();
            return m;
        }

        public static IList<CoreModel.Cluster> ToCoreModel(this IList<Cluster> wcfModels)
        {
            if (wcfModels == null) {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static Cluster ToWcfModel(this CoreModel.Cluster coreModel)
        {
            if (coreModel == null) {
                return null;
            }
            var m = new Cluster();
            m.Id = coreModel.Id;
            m.ClusterId = coreModel.ClusterId;
            m.ClusterName = coreModel.ClusterName;
            m.ClusterServerHostname = coreModel.ClusterServerHostname;
            m.ClusterServerPort = coreModel.ClusterServerPort;
            m.SatelliteSystems = coreModel.SatelliteSystems.ToWcfModel();
            m.IsStarted = coreModel.IsStarted;
            m.ClusterSites = coreModel.ClusterSites.ToWcfModel();
            m.Cells = coreModel.Cells.ToWcfModel();
            m.NetworkServerId = coreModel.NetworkServerId;
            m.NetworkServerHostname = coreModel.NetworkServerHostname;
            m.ClusterSiteIds = coreModel.ClusterSiteIds;
            m.ClusterSitesBacking = coreModel.ClusterSitesBacking.ToWcfModel();
            // The field order mirrors ToCoreModel. A field added to Cluster needs a line in both
            // methods, or it is dropped in one direction.
            m.NetworkServer = coreModel.NetworkServer.ToWcfModel();
            return m;
        }

        public static IList<Cluster> ToWcfModel(this IList<CoreModel.Cluster> coreModels)
        {
            if (coreModels == null) {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<Cluster> ToWcfModel(this CoreModel.MultipleResult<CoreModel.Cluster> coreModel)
        {
            // TotalCount is taken from the source unchanged, while Entries holds only the
            // converted entries, collected into an array.
            return coreModel != null ? new MultipleResult<Cluster> {
                   TotalCount = coreModel.TotalCount,
                   Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(),
            } : null;
        }
    }
}
