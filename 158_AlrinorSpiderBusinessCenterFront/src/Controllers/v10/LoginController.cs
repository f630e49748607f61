/*
 * Authenticates API clients and reports on their session. Login passes credentials to the
 * repository and, on success, returns the session token and a suggested landing page in response
 * headers. Failures become 401, with an optional remaining-attempt count, or 403 when the account
 * is locked. Status finds the token in the auth header or else in the SBCShared cookie, resolves
 * it to a user, and maps that user through AutoMapper, answering 404 when no active session is
 * found.
 */
#region Imports

using AutoMapper;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Linq;
using System.Text;


#endregion
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v10
{
  [ApiVersion("10.0")]
  [Route("v{version:apiVersion}")]
  public sealed class LoginController : SbcBaseController
  {
    private readonly IMapper _mapper;

    public LoginController(ISbcApiRepository sbcApiRepository, IMapper mapper) : base(sbcApiRepository)
    {
      _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }

    #region Methods

    [HttpPost]
    [Route("login")]
    [SwaggerGroup("General")]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.OK, "Login successful, obtain the session token for further request from the X-SBC-Auth header.", Type = null)]
    [SwaggerHeaderResponse((int) System.Net.HttpStatusCode.OK, "X-SBC-LandingPage", "Suggested starting page for SBC.")]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.Unauthorized, "Login failed, wrong credentials.", Type = null)]
    [SwaggerHeaderResponse((int) System.Net.HttpStatusCode.Unauthorized, "X-SBC-RemainingLoginCount", "Remaining login count")]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.Forbidden, "Login failed, user is locked. Contact SBC Admin", Type = null)]
    public IActionResult Login([FromBody] LoginInputVM input)
    {
      // Browser is fixed to "Api" and BrowserVersion carries the requested API version as text, or
      // null when none is resolved.
      var login = new UserLogin { UserName = input.UserName, Password = input.Password, Browser = "Api", BrowserVersion = HttpContext?.GetRequestedApiVersion()?.ToString() };
      // A null token signals failure; the out values then tell a lockout apart from wrong
      // credentials.
      var sessionToken = SbcApiRepository.Login(login, out var locked, out var remainingCount);
      if (sessionToken == null)
      {
        if (!locked)
        {
          // The count header is sent only when the repository supplies a count, formatted with the
          // invariant culture so the digits are not localized.
          if (remainingCount != null)
            Response.Headers.Add("X-SBC-RemainingLoginCount", remainingCount.Value.ToString(CultureInfo.InvariantCulture));

          return StatusCodeWithReason(StatusCodes.Status401Unauthorized, "SBC wrong login/pass");
        }

        // A locked account gets 403 without the remaining-count header, even if a count was
        // produced.
        return StatusCodeWithReason(StatusCodes.Status403Forbidden, "SBC user is locked");
      }
      var initialPath = SbcApiRepository.GetSbcLandingPage();

      Response.Headers.Add("X-SBC-LandingPage", initialPath);
      Response.Headers.Add("P3P", "CP=\"CAO PSA OUR\"");

      Response.Headers.Add("X-SBC-Auth", sessionToken);

      return StatusCodeWithReason(StatusCodes.Status200OK, "SBC Login successful");
    }

    /// <summary>
    /// If already logged in returns user details
    /// </summary>
    /// <returns>
    /// </returns>
    [HttpGet]
    [Route("session")]
    [SwaggerGroup("General")]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.OK, "Provide status of logged user.", typeof(UserVM))]
    [Swashbuckle.AspNetCore.Annotations.SwaggerResponse((int) System.Net.HttpStatusCode.NotFound, "No active session found")]
    public IActionResult Status()
    {
      var sessionToken = Request.GetAuthHeader();
      // The shared cookie is read only when no auth header is present.
      if (sessionToken == null && Request.Cookies.TryGetValue("SBCShared", out var sharedCookie))
      {
        sessionToken = ReadSessionTokenFromSharedCookie(sharedCookie);
      }
      // Without a token the repository lookup is skipped and the session counts as inactive.
      var userId = sessionToken != null ? SbcApiRepository.GetUserIdFromSession(sessionToken) : null;

      if (userId != null)
      {
        var user = SbcApiRepository.GetUser(sessionToken, userId.Value);
        var uservm = _mapper.Map<UserVM>(user);
        return StatusCode(StatusCodes.Status200OK, uservm);
      }

      return StatusCodeWithReason(404, "Session not active");
    }

    private static string ReadSessionTokenFromSharedCookie(string value)
    {
      try
      {
        // Reverses the cookie encoding in order: URL-unescape, Base64-decode, read as UTF-8, then
        // parse the JSON into a dynamic object expected to carry a SessionToken property.
        dynamic x = JsonConvert.DeserializeObject(Encoding.UTF8.GetString(Convert.FromBase64String(Uri.UnescapeDataString(value))));
        return x?.SessionToken.Value;
      }
      catch
      {
        // Any failure, including bad Base64, malformed JSON or a missing SessionToken, yields
        // null, so Status answers 404 instead of throwing.
        return null;
      }
    }

    #endregion
  }
}
