/*
 * Fetches user role data from the telematics endpoint and stores it on the service as a UserInfo
 * in CurrentUser, where other members of the partial class can read it.
 */
namespace Alrinor.Sprout.Service.Clients.Telematics
{
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using System.Threading.Tasks;
    using Alrinor.Sprout.Service.Contracts;
    using Alrinor.Sprout.Service.Contracts.Telematics;
    using Alrinor.Sprout.Utility.Logger;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The telematics service implementation.
    /// </summary>
    public partial class TelematicsService : ITelematicsService
    {
        /// <summary>
        /// Gets the current user informations
        /// </summary>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>The current user informations</returns>
        public async Task GetCurrentUserInformationsAsync(CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage())
            {
                request.Method = HttpMethod.Get;
                // A relative Uri only resolves when the shared httpClient has a base address;
                // otherwise SendAsync throws.
                request.RequestUri = new Uri("UserRoles?format=json", UriKind.Relative);

                var response = await this.httpClient.SendAsync(request, cancellationToken);

                // The body is read before the using block disposes the request.
                var result = await response.Content.ReadAsStringAsync();

                // Invalid JSON makes DeserializeObject throw and leaves CurrentUser unchanged,
                // while a literal null body sets it to null.
                this.CurrentUser = JsonConvert.DeserializeObject<UserInfo>(result);
            }
        }
    }
}
