namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.GuiTests.Controllers
{
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Threading.Tasks;

    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;

    using Newtonsoft.Json;

    /// <summary>
    /// Controller for launching Mobile site authorization in external browser
    /// </summary>
    [Filters.DoNotValidateLicense]
    public sealed class MobileAuthController : SbcGuiTestsControllerBase
    {
        /// <summary>
        /// Gets index action (enables initial authentication, which runs in Frontend project's domain).
        /// </summary>
        /// <returns>The <see cref="ActionResult" />.</returns>
        [AllowAnonymous]
        public ActionResult Index()
        {
            return this.View();
        }

        /// <summary>
        /// Gets MockAuth action. This reads SBC token from Frontend project domain and loads mobile site page in another request using the token
        /// </summary>
        /// <returns>The <see cref="ActionResult" />.</returns>
        [HttpPost]
        [AllowAnonymous]
        [ActionName("MockAuth")]
        public async Task<ActionResult> MockAuthAsync([FromBody] MockAuthInputModel model)
        {
            var sbcAddress = model.BaseUrl;

            // Only this site's own addresses are requested.
            if (!this.IsOwnAddress(sbcAddress) || !this.IsOwnAddress(model.PageUrl))
            {
                return this.BadRequest();
            }

            // get SBC token
            using (var client = new HttpClient())
            {
                string sessionToken;
                using (var request = new HttpRequestMessage(HttpMethod.Post, sbcAddress + (sbcAddress.EndsWith("/", StringComparison.OrdinalIgnoreCase) ? "login" : "/login")))
                {
                    var encodedModel = "{ 'login' : " + JsonConvert.ToString(model.Login, '\'') + ", 'password': " + JsonConvert.ToString(model.Password, '\'') + " }";
                    request.Content = new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(encodedModel));
                    request.Content.Headers.Add("Content-Type", "application/json");
                    var response = await client.SendAsync(request);
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        return this.Content($"Got {response.StatusCode} from Login method");
                    }

                    dynamic body = JsonConvert.DeserializeObject(await response.Content.ReadAsStringAsync());
                    sessionToken = (string)body?.sessionToken;

                    if (string.IsNullOrEmpty(sessionToken))
                    {
                        return this.Content("No session token in response from login");
                    }
                }

                // access mobile site
                using (var request = new HttpRequestMessage(HttpMethod.Get, model.PageUrl))
                {
                    request.Headers.Add("User-Agent", this.Request.Headers["User-Agent"].ToString());
                    request.Headers.Add("X-SBC-Token", sessionToken);
                    var response = await client.SendAsync(request);
                    return response.StatusCode != HttpStatusCode.OK
                               ? this.Content($"GET {model.PageUrl} returned {response.StatusCode}")
                               : this.Content(await response.Content.ReadAsStringAsync());
                }
            }
        }

        /// <summary>
        /// True for an absolute http or https address on the host and port this request came to.
        /// </summary>
        private bool IsOwnAddress(string address)
        {
            return Uri.TryCreate(address, UriKind.Absolute, out var uri)
                   && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                   && string.Equals(uri.Authority, this.Request.Host.Value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Input model of MockAuth action
        /// </summary>
        public sealed class MockAuthInputModel
        {
            /// <summary>
            /// Gets or sets Login
            /// </summary>
            public string Login { get; set; }

            /// <summary>
            /// Gets or sets Password
            /// </summary>
            public string Password { get; set; }

            /// <summary>
            /// Gets or sets base SBC URL
            /// </summary>
            public string BaseUrl { get; set; }

            /// <summary>
            /// Gets or sets URL of site page to be loaded after authentication
            /// </summary>
            public string PageUrl { get; set; }
        }
    }
}
