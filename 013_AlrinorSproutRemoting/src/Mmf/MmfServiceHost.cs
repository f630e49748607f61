/*
 * Hosts a service over memory-mapped files by wiring an MmfServer for the endpoint's ID to a
 * caller-supplied byte-array handler. Start and Stop take a writer lock while each incoming
 * request takes a reader lock, so Stop waits for requests already in the handler and no request
 * sees a half-changed state. Requests that arrive while the host is stopped fail with
 * ServiceUnavailableException instead of reaching the handler. Dispose stops the host and then
 * disposes the server.
 */
using System;
using System.Threading;
using NLog;

namespace Alrinor.Sprout.Remoting.Mmf
{
    /// <summary>
    /// Memory-mapped file service host.
    /// </summary>
    public sealed class MmfServiceHost : IServiceHost
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly TimeSpan hostStartTimeout = TimeSpan.FromSeconds(5);
        private readonly TimeSpan hostStopTimeout = TimeSpan.FromSeconds(5);
        private readonly Func<byte[], byte[]> messageHandler;
        private readonly TimeSpan messageReceiveTimeout = TimeSpan.FromSeconds(5);
        private readonly MmfServer mmfServer;
        /// <summary>
        /// Guards isStopped and the event subscription; each acquire gives up with an exception
        /// once its 5-second timeout passes.
        /// </summary>
        private readonly ReaderWriterLock readerWriterLock = new ReaderWriterLock();
        private bool disposed;
        /// <summary>
        /// Starts true, so calling Stop before the first Start does nothing.
        /// </summary>
        private bool isStopped = true;
        private readonly ServiceEndpoint serviceEndpoint;

        internal MmfServiceHost(ServiceEndpoint serviceEndpoint, ServiceOptions serviceOptions, Func<byte[], byte[]> messageHandler)
        {
            if (serviceEndpoint == null)
                throw new ArgumentNullException("serviceEndpoint");
            if (serviceEndpoint.Id == Guid.Empty)
                throw new ArgumentException("The service ID cannot be empty.", "serviceEndpoint");
            if (messageHandler == null)
                throw new ArgumentNullException("messageHandler");

            this.messageHandler = messageHandler;
            this.serviceEndpoint = serviceEndpoint;
            this.mmfServer = new MmfServer(this.ServiceEndpoint.Id);
            // Subscribed here; Stop unsubscribes and Start subscribes again, so a host restarted
            // after Stop still receives requests.
            this.mmfServer.OnExecute += this.OnMessageReceived;
        }

        /// <summary>
        /// Gets the service endpoint.
        /// </summary>
        public ServiceEndpoint ServiceEndpoint
        {
            get { return this.serviceEndpoint; }
        }

        /// <summary>
        /// Releases host resources.
        /// </summary>
        public void Dispose()
        {
            // The loop body runs at most once; later calls see disposed set and return without
            // touching the server again.
            while (!this.disposed)
            {
                this.Stop();
                this.mmfServer.Dispose();
                this.disposed = true;
            }
        }

        /// <summary>
        /// Starts the service.
        /// </summary>
        public void Start()
        {
            this.ThrowIfDisposed();
            this.readerWriterLock.AcquireWriterLock((int)this.hostStartTimeout.TotalMilliseconds);
            try
            {
                this.isStopped = false;
                // Removing first keeps the handler subscribed exactly once, whether it is still
                // attached from the constructor or was removed by Stop.
                this.mmfServer.OnExecute -= this.OnMessageReceived;
                this.mmfServer.OnExecute += this.OnMessageReceived;
                this.mmfServer.StartListening();
            }
            finally
            {
                this.readerWriterLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Stops the service.
        /// </summary>
        public void Stop()
        {
            this.ThrowIfDisposed();
            this.readerWriterLock.AcquireWriterLock((int)this.hostStopTimeout.TotalMilliseconds);
            try
            {
                // Only a running host stops the server and detaches the handler; repeated Stop
                // calls are no-ops.
                if (!this.isStopped)
                {
                    this.isStopped = true;
                    this.mmfServer.StopListening();
                    this.mmfServer.OnExecute -= this.OnMessageReceived;
                }
            }
            finally
            {
                this.readerWriterLock.ReleaseWriterLock();
            }
        }

        private byte[] OnMessageReceived(byte[] input)
        {
            byte[] result;
            this.readerWriterLock.AcquireReaderLock((int)this.messageReceiveTimeout.TotalMilliseconds);
            try
            {
                // Checked under the reader lock, so while Stop holds the writer lock no request is
                // in the handler, and requests after it are rejected here.
                if (this.isStopped)
                    throw new ServiceUnavailableException("The MMF service is not started.");
                result = this.messageHandler(input);
            }
            finally
            {
                this.readerWriterLock.ReleaseReaderLock();
            }
            return result;
        }

        private void ThrowIfDisposed()
        {
            if (this.disposed)
                throw new ObjectDisposedException(this.GetType().FullName);
        }
    }
}
