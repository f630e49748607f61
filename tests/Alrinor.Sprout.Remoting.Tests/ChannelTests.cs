/*
 * Serves a job client service through the memory-mapped-file host and calls it through an RPC
 * proxy aimed at the same endpoint. The RpcHost holds the service instance, and its HandleRequest
 * is the host's request handler. The proxy reaches the host through the transport factories that
 * RemotingFixture registers. The second test checks that a host answers after it has been stopped
 * and started again.
 */
using System;
using Alrinor.Sprout.Remoting.Jobs;
using Xunit;

namespace Alrinor.Sprout.Remoting.Tests
{
    public class ChannelTests
    {
        [Fact]
        public void JobServiceAnswersThroughMmfChannel()
        {
            // Must run first: the proxy and the host find the memory-mapped transport and host
            // factories through the service locator that it installs.
            RemotingFixture.Ensure();
            // A new GUID gives each test its own endpoint.
            var endpoint = new ServiceEndpoint(Guid.NewGuid(), null, null);
            var rpcHost = new RpcHost(m => null);
            using (var service = new JobClientService())
            {
                // Registered under Guid.Empty, the same instance id that the proxy's
                // ServiceIdentity uses below.
                rpcHost.TryRegisterServiceInstance(ServiceMetadata.Create<IJobClientService>(), Guid.Empty, service);
                var host = new Mmf.MmfServiceHostFactory().CreateServiceHost(endpoint, new ServiceOptions(), rpcHost.HandleRequest);
                host.Start();
                try
                {
                    var proxy = new RpcProxyFactory().CreateProxy<IJobClientService>(new ServiceIdentity(new ServiceAddress(ServiceMetadata.Create<IJobClientService>(), endpoint), Guid.Empty), null);
                    // An unknown id is reported as absent, and the job queued next is then found
                    // by the id that EnqueueJob returns.
                    Assert.False(proxy.JobExists(Guid.NewGuid()));
                    var info = proxy.EnqueueJob(new JobRequest(Guid.NewGuid()));
                    Assert.True(proxy.JobExists(info.Id));
                }
                finally
                {
                    // Stops the host even when an assertion fails, and before the service is
                    // disposed.
                    host.Stop();
                }
            }
        }

        [Fact]
        public void RestartedHostAnswersAgain()
        {
            RemotingFixture.Ensure();
            var endpoint = new ServiceEndpoint(Guid.NewGuid(), null, null);
            var rpcHost = new RpcHost(m => null);
            using (var service = new JobClientService())
            {
                rpcHost.TryRegisterServiceInstance(ServiceMetadata.Create<IJobClientService>(), Guid.Empty, service);
                var host = new Mmf.MmfServiceHostFactory().CreateServiceHost(endpoint, new ServiceOptions(), rpcHost.HandleRequest);
                host.Start();
                // The same host object is stopped and started again; the call below must still be
                // answered.
                host.Stop();
                host.Start();
                try
                {
                    var proxy = new RpcProxyFactory().CreateProxy<IJobClientService>(new ServiceIdentity(new ServiceAddress(ServiceMetadata.Create<IJobClientService>(), endpoint), Guid.Empty), null);
                    Assert.False(proxy.JobExists(Guid.NewGuid()));
                }
                finally
                {
                    host.Stop();
                }
            }
        }
    }
}
