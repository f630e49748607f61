// Stand-in for the Forge SDK's REST plumbing: sends a request to the configured base address with the bearer token
// and hands back the JSON answer as a DynamicJsonResponse.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Autodesk.Forge.Model;
using Newtonsoft.Json;

namespace Autodesk.Forge
{
    /// <summary>
    /// An error status comes back in the returned response instead of being raised, unlike the
    /// Forge SDK, which throws ApiException for status 400 and above; only GetStreamAsync raises on
    /// an error status, through EnsureSuccessStatusCode.
    /// </summary>
    public abstract class ApiBase
    {
        protected ApiBase(Configuration configuration)
        {
            Configuration = configuration ?? new Configuration { BasePath = Configuration.Default.BasePath };
        }

        public Configuration Configuration { get; }

        protected Task<DynamicJsonResponse> GetAsync(string path) => SendAsync(HttpMethod.Get, path, null);

        protected Task<DynamicJsonResponse> PostJsonAsync(string path, object body) =>
            SendAsync(HttpMethod.Post, path, new StringContent(JsonConvert.SerializeObject(body, new JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver(), NullValueHandling = NullValueHandling.Ignore }), System.Text.Encoding.UTF8, "application/vnd.api+json"));

        protected async Task<DynamicJsonResponse> SendAsync(HttpMethod method, string path, HttpContent content)
        {
            using (var http = new HttpClient())
            using (var request = new HttpRequestMessage(method, Configuration.BasePath.TrimEnd('/') + "/" + path) { Content = content })
            {
                if (!string.IsNullOrEmpty(Configuration.AccessToken))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Configuration.AccessToken);
                }

                using (HttpResponseMessage response = await http.SendAsync(request).ConfigureAwait(false))
                {
                    string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return new DynamicJsonResponse((int)response.StatusCode, string.IsNullOrEmpty(text) ? null : JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JToken>(text));
                }
            }
        }

        protected async Task<Stream> GetStreamAsync(string path)
        {
            var http = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Get, Configuration.BasePath.TrimEnd('/') + "/" + path);
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Configuration.AccessToken ?? string.Empty);
            HttpResponseMessage response = await http.SendAsync(request).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        }
    }
}
