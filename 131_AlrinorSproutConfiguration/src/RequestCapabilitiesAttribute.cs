namespace Alrinor.Sprout.Configuration
{
    using System;

    /// <summary>
    /// Type that represents the request capabilities attribute.
    /// </summary>
    /// <remarks>
    /// The methods decorated with this attribute can be invoked only with the requested capabilities.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class RequestCapabilitiesAttribute : Attribute
    {
        /// <summary>
        /// Set once by the constructor; the attribute only carries the flags and never checks them
        /// itself.
        /// </summary>
        private readonly ProviderCapabilities requestedCapabilities;

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestCapabilitiesAttribute"/> class.
        /// </summary>
        /// <param name="requestedCapabilities">The requested provider capabilities.</param>
        public RequestCapabilitiesAttribute(ProviderCapabilities requestedCapabilities)
        {
            this.requestedCapabilities = requestedCapabilities;
        }

        /// <summary>
        /// Gets the requested provider capabilities.
        /// </summary>
        /// <value>
        /// The requested provider capabilities.
        /// </value>
        public ProviderCapabilities RequestedCapabilities
        {
            // The flags are returned exactly as passed, so combined capability values pass through
            // unchanged.
            get { return this.requestedCapabilities; }
        }
    }
}
