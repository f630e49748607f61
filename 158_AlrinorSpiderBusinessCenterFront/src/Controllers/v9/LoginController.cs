/*
 * Authenticates API users and reports on their session. Login builds a UserLogin from the posted
 * credentials and turns the repository's answer into a status code and headers. A null token means
 * failure: 403 if the user is locked, otherwise 401. Any other value is returned in X-SBC-Auth
 * along with a landing page header. Status finds the session token in the auth header, or else in
 * a Base64 JSON cookie, and returns the mapped user for an active session or 404 otherwise.
 */
using AutoMapper;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Newtonsoft.Json;
using Swashbuckle.AspNetCore.Annotations;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Text;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v9
{
    #region Using Directives

    using System.Globalization;

    #endregion

    [ApiVersion("9.0")]
    [Route("v{version:apiVersion}")]
    public sealed class LoginController : SbcBaseController
    {
        /// <summary>
        /// Mapper used only by Status, to turn the repository's user record into the version 9 user
        /// view model.
        /// </summary>
        private readonly IMapper _mapper;

        public LoginController(ISbcApiRepository sbcApiRepository, IMapper mapper) : base(sbcApiRepository)
        {
            // A null mapper fails construction with ArgumentNullException, so _mapper is non-null
            // in every action.
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        // POST: api/v9/login :
        /// <summary>
        /// Authenticate user by providing the user name and password as UTF-8 encoded end ISO-8859-1 encoded values.
        /// If successful, a session token is returned back which can be used in subsequent request.
        /// </summary>
        /// <param name="input">Login input values</param>
        /// <returns>SBC Session token</returns>
        [HttpPost]
        [Route("login")]
        [SwaggerGroup("General")]
        #region Response Headers
        #region 200 OK
        [SwaggerResponse(
            StatusCodes.Status200OK,
            "Login successful, obtain the session token for further request from the X-SBC-Auth header.")]
        [SwaggerHeaderResponse(
            StatusCodes.Status200OK,
            "X-SBC-LandingPage",
            "Suggested starting page for SBC.")]
        #endregion 200 OK
        #region 401 Unauthorized
        [SwaggerResponse(
            StatusCodes.Status401Unauthorized,
            "Login failed, wrong credentials.")]
        [SwaggerHeaderResponse(
            StatusCodes.Status401Unauthorized,
            "X-SBC-RemainingLoginCount",
            "Remaining login count")]
        #endregion 401 Unauthorized
        #region 403 Forbidden
        [SwaggerResponse(
            StatusCodes.Status403Forbidden,
            "Login failed, user is locked. Contact SBC Admin")]
        #endregion 403 Forbidden
        #endregion Response Headers
        public IActionResult Login([FromBody] ViewModel.v9.LoginInputVM input)
        {
            // Browser is fixed to "Api", and BrowserVersion is the requested API version as text;
            // with no HttpContext or no resolved version, the null-conditionals leave it null
            // instead of throwing.
            var login = new UserLogin
            {
                UserName = input.UserName,
                Password = input.Password,
                Browser = "Api",
                BrowserVersion = this.HttpContext?.GetRequestedApiVersion()?.ToString()
            };

            // The returned token is null on failure, and the out values then tell why: isLocked,
            // and how many attempts remain if that is known.
            var result = SbcApiRepository.Login(login, out var isLocked, out var remainingLoginCount);

            switch (result)
            {
                case null:
                    // The lock is checked first, so a locked user gets 403 and never sees the
                    // remaining-count header, even if the repository reports one.
                    if (isLocked)
                    {
                        return this.StatusCodeWithReason(
                            StatusCodes.Status403Forbidden,
                            "SBC user is locked");
                    }

                    // Invariant culture keeps the header a plain integer whatever the server
                    // locale, e.g. 3 is written as "3".
                    if (remainingLoginCount != null)
                    {
                        // Ensure remaining login attempts count is exposed
                        Response.Headers.Add(
                            "X-SBC-RemainingLoginCount",
                            remainingLoginCount.Value.ToString(CultureInfo.InvariantCulture));
                    }

                    return this.StatusCodeWithReason(
                        StatusCodes.Status401Unauthorized,
                        "SBC wrong login/pass");
                    

                // Any non-null result counts as success and is sent back unchanged as the session
                // token in X-SBC-Auth.
                default:
                    {
                        // Return suggested landing page
                        var landingPage = SbcApiRepository.GetSbcLandingPage();
                        Response.Headers.Add("X-SBC-LandingPage", landingPage);
                        
                        Response.Headers.Add("P3P", @"CP=""CAO PSA OUR"""); //P3P is required for cookie

                        // Set session token in header
                        Response.Headers.Add("X-SBC-Auth", result);

                        return this.StatusCodeWithReason(StatusCodes.Status200OK, "SBC Login successful");
                    }
            }
        }

        // GET: api/v9/session :
        /// <summary>
        /// Gets logged user informations if <strong>session is active</strong>.
        /// <br />
        /// Please make sure you provide a valid session token when calling this resource.
        /// 
        /// </summary>
        /// <returns>Operation status</returns>
        [HttpGet]
        [Route("session")]
        [SwaggerGroup("General")]
        [SwaggerResponse(StatusCodes.Status200OK, "Provide status of logged user.", typeof(ViewModel.v9.UserVM))]
        [SwaggerResponse(StatusCodes.Status404NotFound, "No active session found")]
        public IActionResult Status()
        {
            // This action has no [SbcAuth], so the token is read here; the header wins, and the
            // cookie is consulted only when no header token is present.
            string sessionToken = this.Request.GetAuthHeader();

            if (sessionToken == null)
            {
                // Fallback: read token from the shared cookie
                if (Request.Cookies.TryGetValue("SBCShared", out string sharedCookie))
                {
                    sessionToken = ReadSessionTokenFromSharedCookie(sharedCookie);
                }
            }

            // Without a token the repository is not called; a token that maps to no user also
            // leads to the 404 below.
            var userId = sessionToken != null ? SbcApiRepository.GetUserIdFromSession(sessionToken) : null;

            if (userId != null)
            {
                var userVM = _mapper.Map<ViewModel.v9.UserVM>(SbcApiRepository.GetUser(sessionToken, userId.Value));

                return StatusCode(StatusCodes.Status200OK, userVM);
            }

            return StatusCodeWithReason(StatusCodes.Status404NotFound, "Session not active");
        }

        /// <summary>
        /// The cookie value is URL-unescaped, Base64-decoded, read as UTF-8 JSON, and its
        /// SessionToken property's value is returned. Any exception along the way, such as invalid
        /// Base64 or JSON, yields null, so a malformed cookie behaves like a missing one.
        /// </summary>
        private static string ReadSessionTokenFromSharedCookie(string value)
        {
            try
            {
                var decoded = Convert.FromBase64String(Uri.UnescapeDataString(value));
                dynamic data = JsonConvert.DeserializeObject(Encoding.UTF8.GetString(decoded));
                // A JSON null document makes data null, so the null-conditional returns null
                // without throwing.
                return data?.SessionToken.Value;
            }
            catch
            {
                return null;
            }
        }
    }
}
