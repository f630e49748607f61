using System.ServiceModel;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces.Contracts
{
    /// <summary>
    /// Proxy connector for SBC and UAM Admin services
    /// </summary>
    public interface IProxyConnector<out TProxyContract>
    {
        /// <summary>
        /// Last keep alive infos
        /// </summary>
        KeepAliveInfo LastKeepAliveInfo { get; }

        /// <summary>
        /// Gets all the keep alive informations from UAM service 
        /// </summary>
        KeepAliveInfo KeepAlive();

        /// <summary>
        /// Gets the current communication proxy
        /// </summary>
        TProxyContract CurrentConnection { get; }
    }
}
