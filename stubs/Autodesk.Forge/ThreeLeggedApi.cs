// Stand-in for the Forge SDK's three-legged OAuth calls: the browser sign-in address, and the token grants
// (authorization code, refresh token) posted form-encoded to the configured base address.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Forge.Client;
using Autodesk.Forge.Model;

namespace Autodesk.Forge
{
    public class ThreeLeggedApi : ApiBase
    {
        public ThreeLeggedApi(Configuration configuration = null) : base(configuration)
        {
        }

        public string Authorize(string clientId, string responseType, string redirectUri, Scope[] scope) =>
            Configuration.BasePath.TrimEnd('/') + "/authentication/v1/authorize?response_type=" + Uri.EscapeDataString(responseType)
            + "&client_id=" + Uri.EscapeDataString(clientId) + "&redirect_uri=" + Uri.EscapeDataString(redirectUri)
            + "&scope=" + Uri.EscapeDataString(ScopeText(scope));

        public Task<DynamicJsonResponse> RefreshTokenAsync(string clientId, string clientSecret, string grantType, string refreshToken, Scope[] scope) =>
            Token("authentication/v1/refreshtoken", clientId, clientSecret, grantType, "refresh_token", refreshToken, "scope", ScopeText(scope));

        public async Task<ApiResponse<dynamic>> GettokenAsyncWithHttpInfo(string clientId, string clientSecret, string grantType, string code, string redirectUri)
        {
            DynamicJsonResponse response = await Token("authentication/v1/gettoken", clientId, clientSecret, grantType, "code", code, "redirect_uri", redirectUri);
            return new ApiResponse<dynamic>(response.StatusCode, response);
        }

        private Task<DynamicJsonResponse> Token(string path, string clientId, string clientSecret, string grantType, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("client_id", clientId),
                new KeyValuePair<string, string>("client_secret", clientSecret),
                new KeyValuePair<string, string>("grant_type", grantType)
            };
            for (int i = 0; i < fields.Length; i += 2)
            {
                form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            }

            return SendAsync(HttpMethod.Post, path, new FormUrlEncodedContent(form));
        }

        private static string ScopeText(Scope[] scope) =>
            string.Join(" ", (scope ?? new Scope[0]).Select(s => s.ToString().Replace("Data", "data:").ToLowerInvariant()));
    }
}
