/*
 * Client-side channel that forwards each request to an MmfClient bound to the endpoint's ID,
 * returns the raw reply bytes and refuses use after Dispose.
 */
using System;
using System.Net;

namespace Alrinor.Sprout.Remoting.Mmf
{
    internal sealed class MmfTransportChannel : ITransportChannel
    {
        private readonly MmfClient mmfClient;
        private bool disposed;
        private readonly ServiceEndpoint serviceEndpoint;

        internal MmfTransportChannel(ServiceEndpoint serviceEndpoint, NetworkCredential networkCredential)
        {
            if (serviceEndpoint == null)
                throw new ArgumentNullException("serviceEndpoint");

            this.serviceEndpoint = serviceEndpoint;
            this.mmfClient = new MmfClient(this.ServiceEndpoint.Id);
        }

        public ServiceEndpoint ServiceEndpoint
        {
            get { return this.serviceEndpoint; }
        }

        public void Dispose()
        {
            // Runs at most once, so repeated Dispose calls dispose the client only once.
            while (!this.disposed)
            {
                this.mmfClient.Dispose();
                this.disposed = true;
            }
        }

        public byte[] Send(byte[] request)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            // Checked after the null test, so a null request reports the argument error even on a
            // disposed channel.
            this.ThrowIfDisposed();

            return this.mmfClient.Send(request);
        }

        private void ThrowIfDisposed()
        {
            // Acts as a single check: throws whenever the channel has been disposed.
            while (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }
    }
}
