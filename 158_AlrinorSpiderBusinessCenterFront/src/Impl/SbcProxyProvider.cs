/*
 * Hands out the backend service contract by calling the factory on every Proxy read, not by
 * caching one instance.
 */
using System;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Impl
{
    /// <summary>
    /// Provides the backend service proxy.
    /// </summary>
    internal sealed class SbcProxyProvider : ISbcProxyProvider
    {
        private readonly Func<IUAMAdminServiceContract> _factory;

        public SbcProxyProvider(Func<IUAMAdminServiceContract> factory)
        {
            // A null factory fails at construction instead of on the first Proxy read.
            _factory = factory ?? throw new ArgumentNullException("factory");
        }

        IUAMAdminServiceContract ISbcProxyProvider.Proxy => _factory.Invoke();

        
    }
}
