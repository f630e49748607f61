using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace Alrinor.Sprout.Utility
{
    /// <summary>
    /// Network address helpers.
    /// </summary>
    public static class NetworkUtils
    {
        /// <summary>
        /// Tells whether a host name or address names this machine: "localhost", ".", the machine
        /// name, a loopback address or an address of one of its network interfaces.
        /// </summary>
        public static bool IsLocalAddress(string host)
        {
            if (string.IsNullOrEmpty(host))
            {
                return false;
            }

            if (host == "." || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase) || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (!IPAddress.TryParse(host, out var address))
            {
                return false;
            }

            return IPAddress.IsLoopback(address)
                || NetworkInterface.GetAllNetworkInterfaces()
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .Any(a => a.Address.Equals(address));
        }
    }
}
