/*
 * Serves the v11 login and session endpoints through the repository. Login builds a UserLogin from
 * the posted credentials, asks the repository for a session token and reports the outcome only
 * through status codes and response headers. A successful caller gets the token from X-SBC-Auth.
 * Status takes a token from the auth header or, failing that, from the SBCShared cookie, resolves
 * it to a user id and returns the user mapped by the injected AutoMapper instance.
 */
using System;
using System.Globalization;
using System.Net;
using AutoMapper;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Utils;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Microsoft.AspNetCore.StaticFiles;
using Swashbuckle.AspNetCore.Annotations;
using System.Text;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.FileProviders.Embedded;
using Microsoft.OpenApi.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Mvc.Versioning;
using NetTopologySuite.IO;
using NLog.Targets;
using System.Linq;
using String = System.String;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.AspNetCore.Http.Headers;
using Microsoft.Extensions.Primitives;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v11
{
    /// <summary>
    /// Controller for the login and session endpoints for API v11
    /// </summary>
    [ApiVersion("11.0")]
    [Route("v{version:apiVersion}")]
    public sealed class LoginController : SbcBaseController
    {
        private readonly IMapper _mapper;

        /// <summary>
        /// new instance created for each request
        /// </summary>
        /// <param name="sbcApiRepository"></param>
        /// <param name="mapper"></param>
        public LoginController(ISbcApiRepository sbcApiRepository, IMapper mapper)
          :  base(sbcApiRepository)
        {
            // A missing mapper is rejected at construction, so Status never has to check it.
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        #region Login/LogOff

        /// <param name="input">
        /// The user name and password
        /// </param>
        [HttpPost]
        [Route("login")]
        [SwaggerGroup("General")]
        [SwaggerResponse(200, "Login successful, obtain the session token for further request from the X-SBC-Auth header.")]
        [SwaggerHeaderResponse(200, "X-SBC-LandingPage", "Suggested starting page for SBC.")]
        [SwaggerResponse(401, "Login failed, wrong credentials.")]
        [SwaggerHeaderResponse(401, "X-SBC-RemainingLoginCount", "Remaining login count")]
        [SwaggerResponse(403, "Login failed, user is locked. Contact SBC Admin")]
        public IActionResult Login([FromBody]LoginInputVM input)
        {
            // create login info to login
            var user = new UserLogin
                {
                    UserName = input.UserName,
                    Password = input.Password,
                    Browser = "Api",
                    BrowserVersion = this.HttpContext?.GetRequestedApiVersion()?.ToString()
            };

            // login
            string sessionToken = SbcApiRepository.Login(user, out var isUserDisabled, out var remainingTriesCount);
            // A null token means the login failed; any non-null token takes the success branch.
            switch (sessionToken)
            {
                // The disabled flag decides the status: a locked user gets 403 whatever the
                // remaining tries, and anyone else gets 401.
                case null:
                    {
                        // Wrong login/pass
                        if (!isUserDisabled)
                        {
                            // The count is written with the invariant culture, so 3 goes out as
                            // "3" whatever the server locale.
                            if (remainingTriesCount.HasValue)
                            {
                                // it's possible that the repository does not allow us to obtain information about remaining tries
                                Response.Headers.Add("X-SBC-RemainingLoginCount", remainingTriesCount.Value.ToString(CultureInfo.InvariantCulture));
                            }
                            return this.StatusCodeWithReason((int)HttpStatusCode.Unauthorized, "SBC wrong login/pass");
                        }
                        return this.StatusCodeWithReason((int)HttpStatusCode.Forbidden, "SBC user is locked");
                    }

                default:
                    {
                        // The landing page is fetched only after a successful login and is sent
                        // back unchanged.
                        string otShibLandingPageUrl = SbcApiRepository.GetSbcLandingPage();
                        Response.Headers.Add("X-SBC-LandingPage", otShibLandingPageUrl);
                        Response.Headers.Add("P3P", "CP=\"CAO PSA OUR\"");

                        // The session token is handed back only through this header.
                        Response.Headers.Add("X-SBC-Auth", sessionToken);

                        return this.StatusCodeWithReason((int)HttpStatusCode.OK, "SBC Login successful");
                    }
            }
        }

        /// <summary>
        /// A 404 covers both a request with no token and a token the repository cannot resolve to a
        /// user id.
        /// </summary>
        [HttpGet]
        [Route("session")]
        [SwaggerGroup("General")]
        [SwaggerResponse(200, "Provide status of logged user.", typeof(UserVM))]
        [SwaggerResponse(404, "No active session found")]
        public IActionResult Status()
        {
            // The auth header wins, and the SBCShared cookie is read only when no header token
            // exists. An unreadable cookie gives null, not an error.
            string authHeader = this.Request.GetAuthHeader() ?? (Request.Cookies.TryGetValue("SBCShared", out string sharedCookieValue) ? ReadSessionTokenFromSharedCookie(sharedCookieValue) : null);
            // Without a token the repository is not called, so userId stays null and the request
            // falls through to 404.
            int? userId = authHeader != null ? SbcApiRepository.GetUserIdFromSession(authHeader) : (int?) null;

            if (userId.HasValue)
            {
                // If the session is there and has a user
                var userVM = _mapper.Map<UserVM>(SbcApiRepository.GetUser(authHeader, userId.Value));
                // GetUser receives both the token and the resolved id, and its result is mapped to
                // UserVM before being returned.
                return this.StatusCode(StatusCodes.Status200OK, userVM);
            }
            return this.StatusCodeWithReason(StatusCodes.Status404NotFound, "Session not active");
        }

        /// <summary>
        /// Unwraps the cookie value step by step: URL-unescape it, Base64-decode it, read the bytes
        /// as UTF-8, parse the text as JSON, then take its SessionToken property.
        /// </summary>
        private static string ReadSessionTokenFromSharedCookie(string value)
        {
            try
            {
                dynamic json = JsonConvert.DeserializeObject(Encoding.UTF8.GetString(Convert.FromBase64String(Uri.UnescapeDataString(value))));
                // Because json is dynamic, SessionToken is bound at runtime, and .Value takes the
                // raw value out of the JSON token. A null parse result short-circuits to null.
                return json?.SessionToken.Value;
            }
            catch
            {
                // Any exception from bad escaping, invalid Base64, malformed JSON or the dynamic
                // member access is swallowed and treated as no token.
                return null;
            }
        }

        #endregion
    }
}
