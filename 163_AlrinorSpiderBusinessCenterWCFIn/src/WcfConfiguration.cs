using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Every binding is created on first access and cached. Callers share one instance, so they
    /// must not change it.
    /// </summary>
    public static class WcfConfiguration
    {
        private static Binding _centralServerBinding;
        private static Binding _centralServerClientBinding;
        private static Binding _duplexChannelBinding;
        private static Binding _proxyToSbcChannelBinding;

        public static Binding DuplexChannelBinding
        {
            get
            {
                // This lazy init has no lock. Concurrent first calls may each build a binding, and
                // the last one assigned is kept.
                if (_duplexChannelBinding != null) return _duplexChannelBinding;
                _duplexChannelBinding = new NetTcpBinding
                {
                    ReceiveTimeout = WcfSettings.ReceiveTimeout,
                    SendTimeout = WcfSettings.SendTimeout,
                    MaxConnections = 10,
                    Security =
                    {
                        Mode = SecurityMode.None
                    },
                    MaxBufferPoolSize = WcfSettings.MaxBufferPoolSizeInByte,
                    MaxBufferSize = WcfSettings.BufferAndMessageSize,
                    MaxReceivedMessageSize = WcfSettings.BufferAndMessageSize,
                    ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max
                };
                return _duplexChannelBinding;
            }
        }

        public static Binding CentralServerHostChannelBinding
        {
            get
            {
                if (_centralServerBinding != null) return _centralServerBinding;
                _centralServerBinding = new NetTcpBinding
                {
                    ReceiveTimeout = WcfSettings.ReceiveTimeout,
                    SendTimeout = WcfSettings.SendTimeout,
                    MaxConnections = int.MaxValue,
                    Security =
                    {
                        Mode = SecurityMode.None
                    },
                    MaxBufferPoolSize = WcfSettings.MaxBufferPoolSizeInByte,
                    MaxBufferSize = WcfSettings.BufferAndMessageSize,
                    MaxReceivedMessageSize = WcfSettings.BufferAndMessageSize,
                    ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max
                };
                return _centralServerBinding;
            }
        }

        public static Binding CentralServerClientChannelBinding
        {
            get
            {
                if (_centralServerClientBinding != null) return _centralServerClientBinding;
                _centralServerClientBinding = new NetTcpBinding
                {
                    ReceiveTimeout = WcfSettings.ReceiveTimeout,
                    SendTimeout = WcfSettings.SendTimeout,
                    MaxConnections = 30,
                    Security =
                    {
                        Mode = SecurityMode.None
                    },
                    MaxBufferPoolSize = WcfSettings.MaxBufferPoolSizeInByte,
                    MaxBufferSize = WcfSettings.BufferAndMessageSize,
                    MaxReceivedMessageSize = WcfSettings.BufferAndMessageSize,
                    ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max
                };
                return _centralServerClientBinding;
            }
        }

        /// <summary>
        /// This resolves through WcfSettings on each access, so it follows the current
        /// CentralToProxy port.
        /// </summary>
        public static System.Uri DuplexChannelEndpoint => WcfSettings.SBCProxyToCentralEndpointAddress;

        public static Binding ProxyToSbcChannelBinding
        {
            get
            {
                if (_proxyToSbcChannelBinding != null) return _proxyToSbcChannelBinding;
                _proxyToSbcChannelBinding = new NetTcpBinding
                {
                    ReceiveTimeout = WcfSettings.ReceiveTimeout,
                    SendTimeout = WcfSettings.SendTimeout,
                    MaxConnections = 30,
                    Security =
                    {
                        Mode = SecurityMode.None
                    },
                    MaxBufferPoolSize = WcfSettings.MaxBufferPoolSizeInByte,
                    MaxBufferSize = WcfSettings.BufferAndMessageSize,
                    MaxReceivedMessageSize = WcfSettings.BufferAndMessageSize,
                    ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max
                };
                return _proxyToSbcChannelBinding;
            }
        }

#if NETFRAMEWORK // server-side hosting (ServiceHost, ServiceMetadataBehavior) is not in the net10.0 WCF client packages
        /// <summary>
        /// The metadata is published over HTTP GET at serviceUrl plus "wsdl", so serviceUrl should
        /// end with a slash.
        /// </summary>
        public static void AddMetadataBehavior(ServiceHost host, string serviceUrl)
        {
            System.Uri httpGetUrl = new System.Uri(serviceUrl+"wsdl");
            //Metadata Exchange
            var smb = host.Description.Behaviors.Find<ServiceMetadataBehavior>();
			if (smb == null)
			{
				smb = new ServiceMetadataBehavior
				{
					HttpGetEnabled = true,
					MetadataExporter = {PolicyVersion = PolicyVersion.Default},
					HttpGetUrl = httpGetUrl


				};
                
                host.Description.Behaviors.Add(smb);
            }
            else
			{
				// An existing behaviour keeps its own HttpGetUrl. Only the GET flag and the policy
				// version are forced.
				smb.HttpGetEnabled = true;
				smb.MetadataExporter.PolicyVersion = PolicyVersion.Default;
            }
        }
#endif
    }
}
