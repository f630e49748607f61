using System.Net;

namespace Alrinor.Sprout.Remoting
{
    public sealed partial class DefaultClientFactoryProvider
    {
        /// <summary>
        /// Connects to the default service (<see cref="SID"/>) of the given host.
        /// </summary>
        public DefaultClientFactoryProvider(string serviceHostUrl, NetworkCredential networkCredential)
            : this(SID, serviceHostUrl, networkCredential)
        {
        }
    }
}
