/*
 * Holds the port of each service as a settable static ushort property with a default. Configure
 * overrides ports by name and returns a log of the changes, and
 * SetRandomPortsForAllServicesForTests gives every port a free loopback port. WcfSettings reads
 * these properties each time it builds an address, so a change affects only addresses built
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public class ServicePorts
    {
        /// <summary>
        /// Names match properties case-insensitively. {"backendapi": 9000} logs "|backendapi:
        /// 8018-&gt;9000|" and sets BackendApi, while an unknown key "foo" logs "|foo: not found|"
        /// and changes nothing.
        /// </summary>
        public static string Configure(IDictionary<string, ushort> portConfiguration)
        {
            var stringBuilder = new System.Text.StringBuilder();

            var properties = typeof(ServicePorts).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .ToDictionary(p => p.Name, p => p, StringComparer.OrdinalIgnoreCase);

            foreach( var entry in portConfiguration)
            {
                if( properties.TryGetValue(entry.Key, out var p))
                {
                    stringBuilder.Append($"|{entry.Key}: {p.GetValue(null)}->{entry.Value}|");
                    p.SetValue(null, entry.Value);
                }
                else
                {
                    stringBuilder.Append($"|{entry.Key}: not found|");
                }
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Binding to loopback port 0 makes the operating system pick a free port. All sockets stay
        /// bound until the loop ends, so no two properties get the same port. Once the sockets are
        /// disposed, the ports are free again and not reserved.
        /// </summary>
        public static void SetRandomPortsForAllServicesForTests()
        {
            var properties = typeof(ServicePorts).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(ushort));

            var localEndPoint = new IPEndPoint(IPAddress.Loopback, 0);
            var socketList = new List<Socket>();
            try
            {
                foreach(var p in properties)
                {
                    var s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    s.Bind(localEndPoint);
                    p.SetValue(null, (ushort)((IPEndPoint)s.LocalEndPoint).Port);
                    socketList.Add(s);
                }
            }
            finally
            {
                foreach (var s in socketList)
                {
                    // Errors while disposing are swallowed, so the remaining sockets still get
                    // closed.
                    try { s.Dispose(); } catch { }
                }

            }
        }


        /// <summary>
        /// Several services share 80 and 443 by default, so the ports alone do not keep them apart;
        /// GetMobileEndpointUrls and GetSbcHttpApiUrls use different paths.
        /// </summary>
        public static ushort MobileApiHttp { get; set; } = 80;
        public static ushort MobileApiHttps { get; set; } = 443;

        public static ushort FrontendApiHttp { get; set; } = 80;
        public static ushort FrontendApiHttps { get; set; } = 443;

        public static ushort RtdmControlChannelHttp { get; set; } = 80;
        public static ushort RtdmControlChannelHttps { get; set; } = 443;

        public static ushort RtdmDataChannelHttp { get; set; } = 80;
        public static ushort RtdmDataChannelHttps { get; set; } = 443;
        public static ushort RtdmDataDispatcher { get; set; } = 9876;

        public static ushort ReportingApi { get; set; } = 5050;
        public static ushort BackendApi { get; set; } = 8018;
        public static ushort CentralToProxy { get; set; } = 8021;
        public static ushort ProxyToFrontend { get; set; } = 8022;
        public static ushort CentralServerApi { get; set; } = 8023;
        public static ushort CentralNrsDashboard { get; set; } = 80;
    }

}
