// Stands in for the remoting transport over the Windows RPC runtime (rpcrt4), which is not in the
// repo: a service on this machine is reached through the memory-mapped-file channel of the remoting
// part (named after the endpoint id, as a local RPC endpoint is); a service on another machine
// can't be reached and every request to it fails.
using System;
using System.Net;
using Alrinor.Sprout.Remoting.Mmf;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Remoting.Rpcrt4
{
    public sealed class RpcTransportChannelFactory : ITransportChannelFactory
    {
        private readonly MmfTransportChannelFactory local = new MmfTransportChannelFactory();

        public ITransportChannel CreateTransportChannel(ServiceEndpoint serviceEndpoint, NetworkCredential networkCredential)
        {
            if (serviceEndpoint == null)
            {
                throw new ArgumentNullException(nameof(serviceEndpoint));
            }

            if (string.IsNullOrEmpty(serviceEndpoint.Server) || NetworkUtils.IsLocalAddress(serviceEndpoint.Server))
            {
                return this.local.CreateTransportChannel(serviceEndpoint, networkCredential);
            }

            return new RemoteChannel(serviceEndpoint);
        }

        private sealed class RemoteChannel : ITransportChannel
        {
            public RemoteChannel(ServiceEndpoint serviceEndpoint)
            {
                this.ServiceEndpoint = serviceEndpoint;
            }

            public ServiceEndpoint ServiceEndpoint { get; }

            public byte[] Send(byte[] request)
            {
                throw new NotSupportedException($"{this.ServiceEndpoint} is on another machine; remote calls need the Windows RPC runtime.");
            }
        }
    }
}
