/*
 * Builds and owns the asset and job client factories for one service endpoint, which may be remote
 * or local. The constructor parses the host string into a ServiceEndpoint once. Each factory is
 * created on first access of its property, by building an RPC proxy for its service contract at
 * that endpoint with the stored credential. JobPollingInterval is read only at that moment, so it
 * must be set before JobClientFactory or WaitForConnection is first used. Dispose releases only
 * the factories that were actually created.
 */
using System;
using System.Globalization;
using System.Net;

using Alrinor.Sprout.Remoting.Assets;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// 
    /// </summary>
    public sealed partial class DefaultClientFactoryProvider : IDisposable
    {
        /// <summary>
        /// 
        /// </summary>
        public const string SID = "5AA731BE-38A7-4991-9990-BE60981208AF";

        #region Fields

        /// <summary>
        /// Lazy, so no proxy is built until a factory is first requested; Dispose checks
        /// IsValueCreated so it never creates a factory just to dispose it.
        /// </summary>
        private readonly Lazy<IAssetClientFactory> assetClientFactory;
        private readonly Lazy<IJobClientFactory> jobClientFactory;
        private readonly NetworkCredential networkCredential;
        private readonly IRpcProxyFactory rpcProxyFactory;
        private readonly ServiceEndpoint serviceEndpoint;
        private readonly bool isLocal;
        /// <summary>
        /// Stays TimeSpan.Zero unless set, and is copied into the job client config only when the
        /// job factory is first created, so later changes don't reach an existing factory.
        /// </summary>
        private TimeSpan jobPollingInterval;

        #endregion

        #region Constructors

        /// <summary>
        /// 
        /// </summary>
        /// <param name="serviceHostUrl"></param>
        public DefaultClientFactoryProvider(string serviceHostUrl)
            : this(serviceHostUrl, (NetworkCredential)null)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="serviceHostUrl"></param>
        /// <param name="networkCredential"></param>
        public DefaultClientFactoryProvider(string sid, string serviceHostUrl, NetworkCredential networkCredential)
        {
            this.rpcProxyFactory = new RpcProxyFactory();

            // An empty sid is rejected with ArgumentNullException just as a null one is; the proxy
            // factory above has already been created by then.
            if (String.IsNullOrEmpty(sid))
            {
                throw new ArgumentNullException("sid");
            }

            this.networkCredential = networkCredential;
            // The prefix test ignores case, so null, empty, "local" and "LocalHost:9000" all count
            // as local.
            this.isLocal = String.IsNullOrEmpty(serviceHostUrl) || serviceHostUrl.StartsWith("local", true, CultureInfo.InvariantCulture);

            // Splitting on ':' gives the host and an optional port, e.g. "server:8080" gives
            // "server" and "8080"; split stays null for local URLs, and the || below
            // short-circuits so split[0] is never read then.
            var split = this.isLocal ? null : serviceHostUrl.Split(':');

            // A host that NetworkUtils reports as a local address gets the same endpoint as a
            // local URL, with no host or port, though IsLocal stays false.
            if (this.isLocal || NetworkUtils.IsLocalAddress(split[0]))
            {
                this.serviceEndpoint = new ServiceEndpoint(sid, null, null);
            }
            else
            {
                // Without a port, e.g. "server", the port is passed as null.
                this.serviceEndpoint = new ServiceEndpoint(sid, split[0], split.Length > 1 ? split[1] : null);
            }

            this.assetClientFactory = new Lazy<IAssetClientFactory>(CreateAssetClientFactory);
            this.jobClientFactory = new Lazy<IJobClientFactory>(CreateJobClientFactory);
        }

        #endregion

        #region Methods

        /// <summary>
        /// 
        /// </summary>
        public void Dispose()
        {
            // dispose the asset and job client factories if they were created
            if (this.assetClientFactory.IsValueCreated)
            {
                ((IDisposable)this.assetClientFactory.Value).Dispose();
            }

            if (this.jobClientFactory.IsValueCreated)
            {
                ((IDisposable)this.jobClientFactory.Value).Dispose();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void WaitForConnection()
        {
            // Reading JobClientFactory here creates the job factory if it doesn't exist yet, and
            // it then uses whatever JobPollingInterval holds at that moment.
            this.JobClientFactory.WaitForConnection(10, TimeSpan.FromSeconds(5));
        }

        #endregion

        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public IAssetClientFactory AssetClientFactory
        {
            get { return this.assetClientFactory.Value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public ServiceEndpoint EndPoint
        {
            get { return this.serviceEndpoint; }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsLocal
        {
            get { return this.isLocal; }
        }

        /// <summary>
        /// 
        /// </summary>
        public IJobClientFactory JobClientFactory
        {
            get { return this.jobClientFactory.Value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public TimeSpan JobPollingInterval
        {
            get { return this.jobPollingInterval; }
            set { this.jobPollingInterval = value; }
        }

        #endregion

        #region Private methods

        private IAssetClientFactory CreateAssetClientFactory()
        {
            // The credential passed here is the one given to the constructor, or null when none
            // was given.
            var service = this.rpcProxyFactory.CreateProxy<IAssetClientService>(new ServiceIdentity(new ServiceAddress(ServiceMetadata.Create<IAssetClientService>(), this.serviceEndpoint), Guid.Empty), this.networkCredential);

            return new AssetClientFactory(new AssetClientConfig { Service = service });
        }

        private IJobClientFactory CreateJobClientFactory()
        {
            var service = this.rpcProxyFactory.CreateProxy<IJobClientService>(new ServiceIdentity(new ServiceAddress(ServiceMetadata.Create<IJobClientService>(), this.serviceEndpoint), Guid.Empty), this.networkCredential);

            return new JobClientFactory(new JobClientConfig { Service = service, PollingInterval = this.JobPollingInterval });
        }

        #endregion
    }
}
