/*
 * Creates ServerSocket instances behind IServerSocketFactory, and provides a helper that picks the
 * lowest port in a range not held by an active IPv4 TCP listener.
 */
using System;


using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Linq;

namespace Alrinor.Common.Web.Sockets
{
    public sealed class ServerSocketFactory : IServerSocketFactory
    {
        public static int GetNextFreeServerPort(int lowerLimit, int upperLimit)
        {
            // Both limits must lie in 1 to 65534, and a reversed range is swapped. For example,
            // (9000, 8000) scans 8000 through 9000.
            if (lowerLimit <= 0 || upperLimit <= 0)
                throw new ArgumentOutOfRangeException("must not be below 0");

            if (lowerLimit >= ushort.MaxValue || upperLimit >= ushort.MaxValue)
                throw new ArgumentOutOfRangeException("must not be above " + ushort.MaxValue);

            if (lowerLimit > upperLimit)
                Swapper.Swap<int>(ref lowerLimit, ref upperLimit);

            IPGlobalProperties ipProperties = IPGlobalProperties.GetIPGlobalProperties();
            // The listener list is read once before the scan. Only IPv4 listeners count, so a port
            // held only over IPv6 is still reported free. The method returns -1 when every port in
            // the range is taken.
            IPEndPoint[] ipEndPointArray = ipProperties.GetActiveTcpListeners();

            for (int socketToUse = lowerLimit; socketToUse <= upperLimit; socketToUse++)
            {
                Func<IPEndPoint, bool> searchPorts = e => (e.AddressFamily == AddressFamily.InterNetwork) && e.Port == socketToUse;

                if (ipEndPointArray.Where(searchPorts).Select(e => e.Port).Count() == 0)
                    return socketToUse;
            }

            return -1; // just no free socket found
        }

        public IServerSocket CreateServerSocket()
        {
            return new ServerSocket();
        }
    }
}
