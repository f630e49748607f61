/*
 * Maps a network server record between the contract NetworkServer and the Core.Model NetworkServer
 * in both directions, copying Id, UniqueId, Password, Version and IpAddress.
 * ModifiedSiteExtensions uses these converters for its nested NetworkServer. The list and
 * MultipleResult overloads apply the single-object converters to each element, and null input
 * gives null output.
 */
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class NetworkServerExtensions
    {
        public static CoreModel.NetworkServer ToCoreModel(this NetworkServer wcfModel)
        {
            // ModifiedSite conversion relies on this guard, because it calls this method on its
            // NetworkServer member whether or not that member is set.
            if (wcfModel == null) return null;
            return new CoreModel.NetworkServer
            {
                Id = wcfModel.Id,
                UniqueId = wcfModel.UniqueId,
                Password = wcfModel.Password,
                Version = wcfModel.Version,
                IpAddress = wcfModel.IpAddress
            };
        }

        public static System.Collections.Generic.IList<CoreModel.NetworkServer> ToCoreModel(this System.Collections.Generic.IList<NetworkServer> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static NetworkServer ToWcfModel(this CoreModel.NetworkServer coreModel)
        {
            if (coreModel == null) return null;
            // Password is assigned straight across in both directions, so both models hold the
            // same value with no transformation on the way.
            return new NetworkServer
            {
                Id = coreModel.Id,
                UniqueId = coreModel.UniqueId,
                Password = coreModel.Password,
                Version = coreModel.Version,
                IpAddress = coreModel.IpAddress
            };
        }

        public static System.Collections.Generic.IList<NetworkServer> ToWcfModel(this System.Collections.Generic.IList<CoreModel.NetworkServer> coreModels)
        {
            if (coreModels == null) return null;
            // Each element is mapped in order into a new List, and a null element stays null.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<NetworkServer> ToWcfModel(this CoreModel.MultipleResult<CoreModel.NetworkServer> coreModel)
        {
            if (coreModel == null) return null;
            // TotalCount is not recomputed from Entries. Entries must be non-null for Select, and
            // the converted entries are stored as an array.
            return new MultipleResult<NetworkServer>
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
