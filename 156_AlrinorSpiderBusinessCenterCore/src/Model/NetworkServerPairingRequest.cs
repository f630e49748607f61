/*
 * Holds pairing credentials and a version, which are copied into a new NetworkServer on request.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    public class NetworkServerPairingRequest
    {
        public string UniqueId { get; set; }
        public string Password { get; set; }

        public Version Version { get; set; }

        /// <summary>
        /// IpAddress is left null and Id 0, so the copy needs both set later.
        /// </summary>
        public NetworkServer GetNetworkServer()
        {
            return new NetworkServer
            {
                UniqueId = UniqueId,
                Password = Password,
                Version = Version
            };
        }
    }
}
