using System;

namespace Alrinor.Sprout.Remoting.Mmf
{
    /// <summary>
    /// Memory-mapped file service host factory.
    /// </summary>
    public sealed class MmfServiceHostFactory : IServiceHostFactory
    {
        /// <summary>
        /// Creates a memory-mapped file service host.
        /// </summary>
        /// <param name="serviceEndpoint">The service endpoint.</param>
        /// <param name="serviceOptions">The service options.</param>
        /// <param name="messageHandler">The request message handler.</param>
        /// <returns>The service host.</returns>
        public IServiceHost CreateServiceHost(ServiceEndpoint serviceEndpoint, ServiceOptions serviceOptions, Func<byte[], byte[]> messageHandler)
        {
            // Handler and empty-Id checks happen in the host constructor, so they surface as
            // exceptions from this call.
            if (serviceEndpoint == null)
                throw new ArgumentNullException("serviceEndpoint");

            return new MmfServiceHost(serviceEndpoint, serviceOptions, messageHandler);
        }
    }
}
