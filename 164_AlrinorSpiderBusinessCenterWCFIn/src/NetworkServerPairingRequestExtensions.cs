/*
 * Maps a network server pairing request between the contract and Core.Model types in both
 * directions. The request carries UniqueId, Password and Version, the same values a NetworkServer
 * holds, without Id or IpAddress. The list and MultipleResult overloads reuse the single-object
 * converters for each element, and null input gives null output.
 */
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class NetworkServerPairingRequestExtensions
    {
        public static CoreModel.NetworkServerPairingRequest ToCoreModel(this NetworkServerPairingRequest wcfModel)
        {
            // Because this is an extension method, a null request reaches this guard instead of
            // throwing, and the caller gets null back.
            if (wcfModel == null) return null;
            // Only the three members assigned here are mapped. Any other member of the Core.Model
            // request is left at its default.
            return new CoreModel.NetworkServerPairingRequest
            {
                UniqueId = wcfModel.UniqueId,
                Password = wcfModel.Password,
                Version = wcfModel.Version
            };
        }

        public static System.Collections.Generic.IList<CoreModel.NetworkServerPairingRequest> ToCoreModel(this System.Collections.Generic.IList<NetworkServerPairingRequest> wcfModels)
        {
            if (wcfModels == null) return null;
            // The result is a new List of the same length and order as the input, built by the
            // single-object overload, so null entries stay null.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static NetworkServerPairingRequest ToWcfModel(this CoreModel.NetworkServerPairingRequest coreModel)
        {
            if (coreModel == null) return null;
            return new NetworkServerPairingRequest
            {
                UniqueId = coreModel.UniqueId,
                Password = coreModel.Password,
                Version = coreModel.Version
            };
        }

        public static System.Collections.Generic.IList<NetworkServerPairingRequest> ToWcfModel(this System.Collections.Generic.IList<CoreModel.NetworkServerPairingRequest> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<NetworkServerPairingRequest> ToWcfModel(this CoreModel.MultipleResult<CoreModel.NetworkServerPairingRequest> coreModel)
        {
            if (coreModel == null) return null;
            // TotalCount is taken from the source unchanged, so it can exceed the number of
            // Entries. Entries is read without a null check and becomes an array.
            return new MultipleResult<NetworkServerPairingRequest>
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
