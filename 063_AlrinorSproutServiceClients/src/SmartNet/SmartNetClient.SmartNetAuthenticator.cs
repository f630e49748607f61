/*
 * Builds the SmartNetAuthenticator nested in SmartNetClient by storing the client token and
 * session token it is given, as they are, in its fields.
 */
namespace Alrinor.Sprout.Service.Clients.SmartNet
{
    public sealed partial class SmartNetClient
    {
        private sealed partial class SmartNetAuthenticator
        {
            public SmartNetAuthenticator(string clientToken, string sessionToken)
            {
                this.clientToken = clientToken;
                this.sessionToken = sessionToken;
            }
        }
    }
}
