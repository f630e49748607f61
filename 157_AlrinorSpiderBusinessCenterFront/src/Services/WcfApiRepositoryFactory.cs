/*
 * Creates clients for the UAM admin WCF service. One channel factory is built per factory
 * instance, with profiling added when the settings enable it. Each CreateApiRepository call opens
 * a new channel and wraps it in a Castle proxy whose interceptor handles service faults.
 */
using System;
using System.ServiceModel;
using Castle.DynamicProxy;
using Alrinor.Spider.BusinessCenter.Utils.WcfBehaviors.MiniProfiler;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Core;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
	internal class WcfApiRepositoryFactory : IApiRepositoryFactory
	{
		private readonly ProxyGenerator _proxyGenerator;
		private readonly ChannelFactory<IUAMAdminServiceContract> _channelFactory;

		public WcfApiRepositoryFactory(ISbcApplicationSettings settings, ProxyGenerator proxyGenerator)
		{
			_proxyGenerator = proxyGenerator;
			_channelFactory = new ChannelFactory<IUAMAdminServiceContract>(WcfConfiguration.ProxyToSbcChannelBinding, 
				new EndpointAddress(WcfSettings.ProxyToFrontendEndpointAddress.ToString()));
			if (settings.IsProfilingEnabled)
			{
				// The behavior must be added before the first channel is created, because a
				// channel factory cannot be changed once it is open.
				_channelFactory.Endpoint.EndpointBehaviors.Add(new SbcWcfMiniProfilerBehavior());
			}
		}

		public IUAMAdminServiceContract CreateApiRepository()
		{
			// The proxy also exposes IDisposable, so callers can dispose it when they are done
			// with the channel.
			return (IUAMAdminServiceContract)_proxyGenerator.CreateInterfaceProxyWithTargetInterface(
				typeof(IUAMAdminServiceContract), 
				new []{typeof(IDisposable)}, 
				_channelFactory.CreateChannel(), 
				new SbcFaultExceptionInterceptor());
		}
	}
}
