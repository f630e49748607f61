using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.FrontendApi
{
    /// <summary>
    /// Gives access to the current IUAMAdminServiceContract proxy.
    /// </summary>
    public interface ISbcProxyProvider
    {
        /// <summary>
        /// Gets the current proxy instance.
        /// </summary>
        IUAMAdminServiceContract Proxy { get; }

    }
}
