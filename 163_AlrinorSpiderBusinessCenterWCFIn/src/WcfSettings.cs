/*
 * Builds service addresses from the ServicePorts values and SbcPrefix, and holds the buffer sizes
 * and timeouts that WcfConfiguration uses for its bindings. Each member builds a new Uri or string
 * on every call, so it reflects the current ports and prefix. The net.tcp addresses always point
 * at localhost. The HTTP URL lists put https first when SSL or a secure connection is requested,
 * followed by http; otherwise they hold http alone.
 */
using System;
using System.ServiceModel;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class WcfSettings
    {
        public const int MaxBufferPoolSizeInByte = 5242880; // 5MB (required when setting the MaxReceivedMessageSize to 128MB)
        public const int BufferAndMessageSize = 134217728; // 128MB

        public static Uri CentralEndpointAddress { 
            get {
                return new Uri($"net.tcp://localhost:{ServicePorts.CentralServerApi}/UAMAdminService/");
            } 
        }

        public static Uri SBCProxyToCentralEndpointAddress { 
            get {
                return new Uri($"net.tcp://localhost:{ServicePorts.CentralToProxy}/UAMAdminServiceProxy/");
            } 
        }

        /// <summary>
        /// Same path as SBCProxyToCentralEndpointAddress, but with the port given by the caller.
        /// </summary>
        public static Uri GetXposToCentralEndpointAddress(ushort portNumber) {
            return new Uri($"net.tcp://localhost:{portNumber}/UAMAdminServiceProxy/");
        }

        public static Uri ProxyToFrontendEndpointAddress { 
            get {
                return new Uri($"net.tcp://localhost:{ServicePorts.ProxyToFrontend}/SBC/API/");
            } 
        }

        public static string[] GetXposPublicApiUrls(bool isSecureConnection, string hostName, ushort httpPort, ushort httpsPort) {
            var httpUrl = $"http://{hostName}:{httpPort}/Xpos/API/";
            if (isSecureConnection) {
                return new [] { $"https://{hostName}:{httpsPort}/Xpos/API/", httpUrl };
            }

            return new [] { httpUrl };
        }

        public static string GetBackendApiUrl(string hostName) {
            return $"http://{hostName}:{ServicePorts.BackendApi}/api/SBCBackend/";
        }

        public static string[] GetMobileEndpointUrls(string hostName, bool isSslEnabled) {
            if (isSslEnabled) {
                return new [] { $"https://{hostName}:{ServicePorts.MobileApiHttps}/{SbcPrefix}MobileAPI/", $"http://{hostName}:{ServicePorts.MobileApiHttp}/{SbcPrefix}MobileAPI/" };
            }

            return new [] { $"http://{hostName}:{ServicePorts.MobileApiHttp}/{SbcPrefix}MobileAPI/" };
        }

        public static string[] GetSbcHttpApiUrls(string hostName, bool isSslEnabled) {
            if (isSslEnabled) {
                return new [] { $"https://{hostName}:{ServicePorts.FrontendApiHttps}/{SbcPrefix}API/", $"http://{hostName}:{ServicePorts.FrontendApiHttp}/{SbcPrefix}API/" };
            }

            return new [] { $"http://{hostName}:{ServicePorts.FrontendApiHttp}/{SbcPrefix}API/" };
        }

        /// <summary>
        /// Unlike the API URLs, the RTDM control and data URLs have no trailing slash.
        /// </summary>
        public static string[] GetRtdmControlChannelUrls(string hostName, bool isSslEnabled)
        {
            if (isSslEnabled) {
                return new [] { $"https://{hostName}:{ServicePorts.RtdmControlChannelHttps}/{SbcPrefix}RTDM/Control", $"http://{hostName}:{ServicePorts.RtdmControlChannelHttp}/{SbcPrefix}RTDM/Control" };
            }

            return new [] { $"http://{hostName}:{ServicePorts.RtdmControlChannelHttp}/{SbcPrefix}RTDM/Control" };
        }

        public static string[] GetRtdmDataChannelUrls(string hostName, bool isSslEnabled) {
            if (isSslEnabled) {
                return new [] { $"https://{hostName}:{ServicePorts.RtdmDataChannelHttps}/{SbcPrefix}RTDM/Data", $"http://{hostName}:{ServicePorts.RtdmDataChannelHttp}/{SbcPrefix}RTDM/Data" };
            }

            return new [] { $"http://{hostName}:{ServicePorts.RtdmDataChannelHttp}/{SbcPrefix}RTDM/Data" };
        }

        public static string GetReportingUrl(string hostName)
        {
            return $"http://{hostName}:{ServicePorts.ReportingApi}/";
        }

        /// <summary>
        /// Inserted right after the port and before the API segment, so a non-empty value needs its
        /// own trailing slash; an empty value drops the segment.
        /// </summary>
        public static string SbcPrefix { get; set; } = "SBC/";

        /// <summary>
        /// Ten minutes each, used as the send and receive timeouts of every binding in
        /// WcfConfiguration.
        /// </summary>
        public static readonly TimeSpan SendTimeout = new TimeSpan(0, 10, 0);
        public static readonly TimeSpan ReceiveTimeout = new TimeSpan(0, 10, 0);
    }
}
