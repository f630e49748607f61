using System;
using System.Net;

namespace Alrinor.Sprout.Remoting.Mmf
{
    /// <summary>
    /// Memory-mapped file transport channel factory.
    /// </summary>
    public sealed class MmfTransportChannelFactory : ITransportChannelFactory
    {
        /// <summary>
        /// Creates a transport channel.
        /// </summary>
        /// <param name="serviceEndpoint">The service endpoint.</param>
        /// <param name="networkCredential">The client credential.</param>
        /// <returns>The transport channel.</returns>
        public ITransportChannel CreateTransportChannel
            (ServiceEndpoint serviceEndpoint, NetworkCredential networkCredential)
        {
            // The credential is passed on unchecked and may be null; only the endpoint is
            // required.
            if (serviceEndpoint == null)
                throw new ArgumentNullException("serviceEndpoint");

            // Each call creates a new channel with its own client, which the caller must dispose.
            return new MmfTransportChannel
                (serviceEndpoint, networkCredential);
        }
    }
}
