/*
 * Sets up a REST client for a web service. The constructor takes the RestSharp client that every
 * request goes through. AccessWebAPI rebases that client on endPoint and tests access with a GET
 * of the repositories resource.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Clients.Properties;
using Alrinor.Sprout.Service.Contracts;
using RestSharp;
using RestSharp.Authenticators;
using RestSharp.Serialization.Json;

namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
    internal sealed partial class BentleyWSGClient
    {
        internal BentleyWSGClient(IRestClient restClient)
        {
            this.restClient = restClient;
            deserializer = new JsonDeserializer();
        }

        /// <summary>
        /// Points the client at the signed-in endpoint and probes it with the repositories query; a refused or
        /// failed probe gives the login message.
        /// </summary>
        private async Task<ServiceResult<bool>> AccessWebAPI(CancellationToken cancellationToken)
        {
            restClient.BaseUrl = new Uri(endPoint);
            // When basicAuthHeader is null, the client's current authenticator stays; otherwise
            // requests use basic authentication with an empty user name and that value as
            // password.
            if (basicAuthHeader != null)
            {
                restClient.Authenticator = new HttpBasicAuthenticator(string.Empty, basicAuthHeader);
            }

            IRestResponse response = await restClient.ExecuteAsync(new RestRequest(RepositoriesEndPoint, Method.GET), cancellationToken);
            // Only status 200 counts as access; any other status gives false with the localized
            // login message.
            return response.StatusCode == HttpStatusCode.OK
                ? new ServiceResult<bool>(true)
                : new ServiceResult<bool>(false, Resource.BentleyWSG_AuthenticateLoginMessage);
        }
    }
}
