using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Alrinor.Sprout.Service.Clients.Telematics
{
    public partial class TelematicsService
    {
        /// <summary>
        /// Writes the file at <paramref name="path"/> anew: an existing file is removed first, so nothing of it remains.
        /// </summary>
        private static void Refresh(Action<string> write, string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            write(path);
        }

        /// <summary>
        /// Signs in: the token of the credentials becomes the bearer of every later request, the user's account is
        /// loaded and UserChanged raised. Refused credentials throw and leave the previous session.
        /// </summary>
        private async Task SignInAsync(string username, string password, CancellationToken cancellationToken)
        {
            string token = await RequestTokenAsync(username, password, cancellationToken) ?? throw new TelematicsException(System.Net.HttpStatusCode.Unauthorized);
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            await LoadUserInfoAsync(cancellationToken);
            RaiseUserChangedEvent();
        }

        /// <summary>
        /// The token that the service grants the credentials (null when it refuses them).
        /// </summary>
        private async Task<string> RequestTokenAsync(string username, string password, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, new Uri(LoginUrl, UriKind.Relative)))
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(new { username, password }), Encoding.UTF8, "application/json");
                try
                {
                    using (HttpResponseMessage response = await httpClient.SendAsync(request, cancellationToken))
                    {
                        return response.IsSuccessStatusCode ? (string)JObject.Parse(await response.Content.ReadAsStringAsync())["token"] : null;
                    }
                }
                catch (TelematicsException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Registers a new design of the project (its name, size, type and permissions), then sends the file's content to
        /// it, and tells the listeners of DesignCreated.
        /// </summary>
        private async Task<Design> UploadDesignAsync(string filePath, IEnumerable<Guid> permissions, Guid projectId, CancellationToken cancellationToken)
        {
            Design design = await SendAsync<Design>(HttpMethod.Post, string.Format(ProjectDesingsUrl, projectId),
                new StringContent(JsonConvert.SerializeObject(new NewDesignDTO(filePath, permissions), settings), Encoding.UTF8, "application/json"), GetIntegrationHeader(projectId), cancellationToken);
            await SendAsync<object>(HttpMethod.Put, string.Format(DesignUrl, design.Id), new ByteArrayContent(File.ReadAllBytes(filePath)), GetIntegrationHeader(projectId), cancellationToken);
            NotifyNewDesignsCreated();
            return design;
        }

        /// <summary>
        /// Sends a request (with the project's integration header, else the user's bearer) and reads its JSON answer; a
        /// failed answer throws.
        /// </summary>
        private async Task<T> SendAsync<T>(HttpMethod method, string url, HttpContent content, AuthenticationHeaderValue authorization, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(method, new Uri(url, UriKind.Relative)) { Content = content })
            {
                request.Headers.Authorization = authorization;
                using (HttpResponseMessage response = await httpClient.SendAsync(request, cancellationToken))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new TelematicsException(response.StatusCode);
                    }

                    return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync(), settings);
                }
            }
        }
    }
}
