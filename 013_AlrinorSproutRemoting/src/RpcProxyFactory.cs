/*
 * Caches remoting proxies per service identity and transport channels per endpoint, and tracks
 * each endpoint's health from the outcome of every send. CreateProxy builds an RpcProxy whose send
 * delegate passes request bytes to SendRequest over a lazily created channel that all proxies for
 * the same endpoint share. GetChannel adds the endpoint's health record when it first adds that
 * channel, which is why SendRequest and GetServiceEndpointHealth can index the health map
 * directly. Dispose disposes only channels that were actually opened, while ReleaseProxy drops a
 * cached proxy but leaves its channel in place.
 */
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Remoting
{
    using System;
    using System.Collections.Concurrent;
    using System.Net;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Proxies;
    public sealed class RpcProxyFactory : IRpcProxyFactory, IDisposable
    {
        /// <summary>
        /// An endpoint already in Dieing becomes Dead once the gap between its first and latest
        /// failure exceeds this window.
        /// </summary>
        static readonly TimeSpan UnresponsiveServiceTimeout = TimeSpan.FromSeconds(30);
        /// <summary>
        /// Keyed by identity alone, so a later CreateProxy for the same identity returns the cached
        /// proxy even if it asks for another interface type or credential.
        /// </summary>
        readonly ConcurrentDictionary<ServiceIdentity, object> proxyMap;
        /// <summary>
        /// One mutable status record per endpoint, added in GetChannel and updated by every
        /// SendRequest through any proxy on that endpoint.
        /// </summary>
        readonly ConcurrentDictionary<ServiceEndpoint, EndpointStaus> serviceEndpointHealthMap;
        readonly ITransportChannelFactory transportChannelFactory;
        /// <summary>
        /// GetOrAdd may run its value factory more than once under contention, so each value is a
        /// Lazy that opens no connection until it is read.
        /// </summary>
        readonly ConcurrentDictionary<ServiceEndpoint, Lazy<ITransportChannel>> transportChannelMap;
        bool disposed;
        public RpcProxyFactory()
        {
            this.proxyMap = new ConcurrentDictionary<ServiceIdentity, object>();
            this.serviceEndpointHealthMap = new ConcurrentDictionary<ServiceEndpoint, EndpointStaus>();
            this.transportChannelMap = new ConcurrentDictionary<ServiceEndpoint, Lazy<ITransportChannel>>();
            // The provider's result is cast to ITransportChannelFactory, so a provider returning
            // another type fails here with InvalidCastException.
            this.transportChannelFactory = (ITransportChannelFactory)RemotingServiceProvider.GetTransportChannelFactory();
        }
        public RpcProxyFactory(ITransportChannelFactory transportChannelFactory)
        {
            this.proxyMap = new ConcurrentDictionary<ServiceIdentity, object>();
            this.serviceEndpointHealthMap = new ConcurrentDictionary<ServiceEndpoint, EndpointStaus>();
            this.transportChannelMap = new ConcurrentDictionary<ServiceEndpoint, Lazy<ITransportChannel>>();
            if (transportChannelFactory == null)
                throw new ArgumentNullException("transportChannelFactory");
            this.transportChannelFactory = transportChannelFactory;
        }
        /// <summary>
        ///   Get or create a proxy instance for specified service identity.
        /// </summary>
        /// <typeparam name="T">
        ///   The compatible service (service contract) definition interface type your proxy instance should present.
        /// </typeparam>
        /// <param name="serviceIdentity">Service identity, must NOT be null.</param>
        /// <param name="networkCredential">The network credential to connect the service with, could be null.</param>
        /// <returns>
        ///   The newly created proxy instance as a serivce definition interface, which you can use as to call the remote service.
        /// </returns>
        public T CreateProxy<T>(ServiceIdentity serviceIdentity, NetworkCredential networkCredential)
        {
            this.ThrowIfDisposed();
            return (T)this.CreateProxy(typeof(T), serviceIdentity, networkCredential);
        }
        /// <summary>
        ///   Create a proxy instance for specified service identity.
        /// </summary>
        /// <param name="interfaceType">
        ///   The compatible service (service contract) definition interface type your proxy instance should present.
        /// </param>
        /// <param name="serviceIdentity">Service identity, should NOT be null.</param>
        /// <param name="networkCredential">The network credential to connect the service with.</param>
        /// <returns>
        ///   The newly created proxy instance as a serivce definition interface, which you can use as to call the remote service.
        /// </returns>
        public object CreateProxy(Type interfaceType, ServiceIdentity serviceIdentity, NetworkCredential networkCredential)
        {
            if (serviceIdentity == null)
                throw new ArgumentNullException("serviceIdentity");
            this.ThrowIfDisposed();
            // The value factory runs only when the identity is not yet cached, so the credential
            // and interface type of the first caller win.
            return this.proxyMap.GetOrAdd(serviceIdentity, new Func<ServiceIdentity, object>(si =>
            {
                var channel = this.GetChannel(si.Address.Endpoint, networkCredential);
                // The delegate reads channel.Value on each call, so the transport channel is
                // created on the first remote call, using the credential of whichever caller first
                // asked for this endpoint.
                return new RpcProxy(this, interfaceType, si, networkCredential, msg => SendRequest(si, channel.Value, msg)).GetTransparentProxy();
            }));
        }
        public void Dispose()
        {
            if (this.disposed)
                return;
            // Only forced Lazy entries are disposed, so shutting down never opens a connection
            // just to close it.
            foreach (var channel in transportChannelMap.Values)
            {
                if (channel.IsValueCreated)
                    ((ITransportChannel)channel.Value).TryDispose();
            }
            // Set after the loop, so a second Dispose returns early instead of disposing channels
            // again.
            this.disposed = true;
        }
        public ServiceEndpointHealth GetServiceEndpointHealth(ServiceEndpoint serviceEndpoint)
        {
            this.ThrowIfDisposed();
            // The indexer throws KeyNotFoundException for an endpoint that no CreateProxy call has
            // yet registered through GetChannel.
            return this.serviceEndpointHealthMap[serviceEndpoint].Health;
        }
        public void ReleaseProxy(object proxy)
        {
            if (proxy == null)
                throw new ArgumentNullException("proxy");
            // Accepts either the RpcProxy itself or the transparent proxy CreateProxy returned,
            // resolving the latter through RemotingServices.GetRealProxy.
            var rpcProxy = proxy as RpcProxy ?? RemotingServices.GetRealProxy(proxy) as RpcProxy;
            if (rpcProxy == null)
                throw new ArgumentException("proxy is not created by this object", "proxy");
            object p;
            // Removing an identity that is not cached does nothing.
            this.proxyMap.TryRemove(rpcProxy.ServiceIdentity, out p);
        }
        Lazy<ITransportChannel> GetChannel(ServiceEndpoint serviceEndpoint, NetworkCredential networkCredential)
        {
            return this.transportChannelMap.GetOrAdd(serviceEndpoint, se =>
            {
                var channel = new Lazy<ITransportChannel>(() => this.transportChannelFactory.CreateTransportChannel(se, networkCredential));
                this.serviceEndpointHealthMap.AddOrUpdate(se, new EndpointStaus());
                return channel;
            });
        }
        byte[] SendRequest(ServiceIdentity serviceIdentity, ITransportChannel transportChannel, byte[] request)
        {
            // The record exists here because GetChannel added it before this delegate could be
            // created.
            var endpointStatus = this.serviceEndpointHealthMap[serviceIdentity.Address.Endpoint];
            try
            {
                var response = (byte[])transportChannel.Send(request);
                // Any success resets the endpoint to Healthy; FirstFailed keeps its old value
                // until the next failure from Healthy overwrites it.
                endpointStatus.Health = ServiceEndpointHealth.Healthy;
                return response;
            }
            catch (Exception ex)
            {
                endpointStatus.LastFailed = DateTime.Now;
                var oldHealth = endpointStatus.Health;
                // Example: a Healthy endpoint failing at t=0s becomes Dieing with FirstFailed 0s;
                // a failure at 20s leaves it Dieing; a failure at 31s exceeds 30s and makes it
                // Dead.
                switch (oldHealth)
                {
                    case ServiceEndpointHealth.Healthy:
                        endpointStatus.Health = ServiceEndpointHealth.Dieing;
                        endpointStatus.FirstFailed = endpointStatus.LastFailed;
                        break;
                    case ServiceEndpointHealth.Dieing:
                        if ((endpointStatus.LastFailed - endpointStatus.FirstFailed) > UnresponsiveServiceTimeout)
                            endpointStatus.Health = ServiceEndpointHealth.Dead;
                        break;
                    // Covers Dead and any other state: health stays as it is, but FirstFailed is
                    // restarted at every new failure.
                    default:
                        endpointStatus.FirstFailed = endpointStatus.LastFailed;
                        break;
                }
                // Callers always see ServiceUnavailableException carrying the original exception,
                // the health after this failure and the first-failure time.
                throw new ServiceUnavailableException(ex, serviceIdentity, endpointStatus.Health, endpointStatus.FirstFailed);
            }
        }
        void ThrowIfDisposed()
        {
            if (this.disposed)
                throw new ObjectDisposedException(this.GetType().FullName);
        }
        private sealed class EndpointStaus
        {
            public DateTime FirstFailed { get; set; }
            public ServiceEndpointHealth Health { get; set; }
            public DateTime LastFailed { get; set; }
        }
    }
}
