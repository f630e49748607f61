using System.Security;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// Generic MAP service class supports all real MAP service providers
    /// </summary>
    public sealed class GenericMapServer : ServiceServer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericMapServer"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="address">The address.</param>
        public GenericMapServer(string name, string address) :
            this(name, address, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericMapServer"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="address">The address.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        public GenericMapServer(string name, string address, string userName, SecureString password) :
            base(name, address, userName, password)
        {
        }

        /// <summary>
        /// Gets the service version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public override string Version
        {
            get
            {
                // This server reports no version, so callers must accept an empty string here.
                return string.Empty;
            }
        }

        /// <summary>
        /// Initializes the map service.
        /// </summary>
        /// <returns>True if service was successfully initialized; otherwise false</returns>
        public override bool Initialize()
        {
            // No connection or capabilities request is made, so true here does not mean the
            // address can be reached.
            return true;
        }
    }
}
