/*
 * Holds option settings for a service host: four booleans that stay false until set, and the set
 * of accepted RPC protocols, which starts as TCP, NMP and LRPC combined.
 */
namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// 
    /// </summary>
    public sealed class ServiceOptions
    {
        private bool allowLocalOnly;
        private bool allowSecureRequestsOnly;
        private bool allowUntrustedCertificates;
        private bool allowUnauthenticatedRequests;
        /// <summary>
        /// Holds a bitwise combination of RpcProtocolKind values.
        /// </summary>
        private RpcProtocolKind protocols;

        /// <summary>
        /// 
        /// </summary>
        public ServiceOptions()
        {
            // by default, all incoming protocols are supported
            this.protocols = RpcProtocolKind.TCP | RpcProtocolKind.NMP | RpcProtocolKind.LRPC;
        }

        /// <summary>
        /// 
        /// </summary>
        public bool AllowLocalOnly
        {
            get { return this.allowLocalOnly; }
            set { this.allowLocalOnly = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool AllowSecureRequestsOnly
        {
            get { return this.allowSecureRequestsOnly; }
            set { this.allowSecureRequestsOnly = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool AllowUknownAuthority
        {
            // Reads and writes the allowUntrustedCertificates field.
            get { return this.allowUntrustedCertificates; }
            set { this.allowUntrustedCertificates = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool AllowUnauthenticatedRequests
        {
            get { return this.allowUnauthenticatedRequests; }
            set { this.allowUnauthenticatedRequests = value; }
        }

        /// <summary>
        /// Gets or sets the legal client RPC protocol kind.
        /// </summary>
        public RpcProtocolKind Protocols
        {
            get { return this.protocols; }
            // Assigning replaces the whole set: to accept only TCP, assign RpcProtocolKind.TCP
            // alone, and to add a protocol, combine it with the current value using |.
            set { this.protocols = value; }
        }
    }
}
