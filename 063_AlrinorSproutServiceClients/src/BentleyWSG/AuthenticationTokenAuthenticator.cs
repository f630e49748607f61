using RestSharp;
using RestSharp.Authenticators;

namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
    /// <summary>
    /// Sends the sign-in token in the Authorization header under the given scheme.
    /// </summary>
    internal sealed class AuthenticationTokenAuthenticator : IAuthenticator
    {
        private readonly string token;
        private readonly string scheme;

        public AuthenticationTokenAuthenticator(string token, string scheme)
        {
            this.token = token;
            this.scheme = scheme;
        }

        public void Authenticate(IRestClient client, IRestRequest request) =>
            request.AddHeader("Authorization", $"{scheme} {token}");
    }
}
