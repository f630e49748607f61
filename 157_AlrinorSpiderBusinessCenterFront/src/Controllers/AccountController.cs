/*
 * Handles the account pages of the web front end: form login, order-wizard login, logout, language
 * switching, password recovery, self-registration with a captcha, the SSO challenge and callback,
 * the legal PDF documents and saving a basemap preference. Both login posts build a UserLogin from
 * the form and the user agent and send it to ApiRepository.Login. On success they create the auth
 * cookies, initialize Application and Session from the result and redirect. On failure they put
 * errors into ModelState and render the page again through ViewLoginPage. GetCaptchaImageUrl
 * stores the captcha text in Session, and the Register post reads and clears it, so every render
 * of the register form needs a fresh image. Because of the class-level Authorize, only actions
 * marked AllowAnonymous can be reached without signing in.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using NLog;

namespace Alrinor.Spider.BusinessCenter.Frontend.Controllers
{
    [Authorize]
    public sealed partial class AccountController : SbcControllerBase
    {
        /// <summary>
        /// Shared by all controller instances; it is used only when saving a basemap preference
        /// fails.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Passed to ThemesUtility whenever a theme bundle is built, both for the default theme on
        /// the login page and for a user's theme after login.
        /// </summary>
        private readonly IBundleProvider _bundleProvider;
        /// <summary>
        /// Used by ApplyUserTheme to check for theme files and to create them.
        /// </summary>
        private readonly IHostingEnvironment _hostingEnvironment;

        public AccountController(IBundleProvider bundleProvider, IHostingEnvironment hostingEnvironment)
        {
            _bundleProvider = bundleProvider;
            _hostingEnvironment = hostingEnvironment;
        }

        /// <summary>
        /// GET login page. Users who are already signed in go straight home. Otherwise the default
        /// theme bundle is prepared first, so the login view can be styled before anyone signs in.
        /// </summary>
        [AllowAnonymous]
        public ActionResult Index()
        {
            //if the user is already logged in then throw him to  the front page
            if (User.Identity.IsAuthenticated)
            {
                return RedirectToAction("Index", "Home");
            }

            // A null or empty default theme skips bundle creation, and the view then renders
            // without it.
            var currentTheme = Application.DefaultTheme;
            if (!string.IsNullOrEmpty(currentTheme))
            {
                ThemesUtility.CreateThemeBundle(currentTheme, _bundleProvider);
            }

            return ViewLoginPage();
        }

        /// <summary>
        /// Every login-page response goes through here, including failed posts, so these ViewBag
        /// entries are always set. Errors added to ModelState before the call are shown by the
        /// view.
        /// </summary>
        private ActionResult ViewLoginPage()
        {
            // Shop packages are fetched only when the shop is enabled; otherwise ViewBag.packages
            // stays unset.
            if (Application.ShouldShowShop)
            {
                ViewBag.packages = ApiRepository.GetPublishedServicePackagesToShop(CurrentLanguage).ToPackageViewModel();
            }

            // The configuration can be null. The null-conditional keeps the button text null in
            // that case, and IsSsoConfigured alone decides whether the SSO button is shown.
            var sso = ApiRepository.GetSsoConfiguration();
            ViewBag.ShowSsoLogin = IsSsoConfigured(sso);
            ViewBag.SsoLoginBtnOverrideText = sso?.SsoLoginBtnOverrideValue;

            return View("~/Views/PublicPages/Login.cshtml");

        }

        /// <summary>
        /// POST login. It validates the fields, logs in remotely, checks whether plain users are
        /// allowed, creates the cookies, initializes Application and Session, applies a custom
        /// theme and then redirects.
        /// </summary>
        [AllowAnonymous, HttpPost]
        public async Task<ActionResult> Index([FromForm] LoginModel model, [FromQuery] string returnUrl)
        {
            // Both checks run before ModelState.IsValid is read, so when both fields are missing
            // both errors are reported at once.
            if (string.IsNullOrEmpty(model.UserName))
            {
                ModelState.AddModelError("UserName", Lang.Raw("IDS_USER_PROFILE_ERROR_USERNAME_IS_REQUIRED"));
            }

            if (string.IsNullOrEmpty(model.Password))
            {
                ModelState.AddModelError("Password", Lang.Raw("IDS_USER_PROFILE_ERROR_PASWORD_IS_REQUIRED"));
            }

            // Clears the flag that OrderWizardLogin sets, so a normal login is never treated as
            // coming from the wizard.
            Session.IsFromWizardLogin = false;

            if (ModelState.IsValid)
            {
                // Versions are joined as Major.Minor; for example, Major "118" and Minor "0" give
                // "118.0".
                var result = Request.GetUserAgentInfo();

                var login = new UserLogin
                {
                    UserName = model.UserName,
                    Password = model.Password,
                    Browser = result.UA.Family,
                    BrowserVersion = result.UA.Major + "." + result.UA.Minor,
                    OperatingSystem = result.OS.Family,
                    OperatingSystemVersion = result.OS.Major + "." + result.OS.Minor,
                    RememberMe = model.RememberMe,
                    IsInteractive = true
                };

                var loginResultBase = ApiRepository.Login(login);
                // Any result that is not UserLoginResultOK, including null, becomes null here and
                // is handled by SetLoginError.
                var loginResult = loginResultBase as UserLoginResultOK;

                if (loginResult != null)
                {
                    // Plain users are refused while user login is disabled. The check happens
                    // before any cookie is written, so a refused login leaves no session behind.
                    if (loginResult.Privileges == (int)UserPrivileges.User && Application.DisableUserLogin)
                    {
                        ModelState.AddModelError("", Lang.Raw("IDS_ADMIN_DISABLE_USER_LOGIN_MESSAGE"));
                        return ViewLoginPage();
                    }

                    // The cookies are written before Application and Session are initialized, and
                    // the RememberMe choice is passed through to them.
                    await AuthFacade.CreateAuthAndSharedCookies(HttpContext, loginResult, model.RememberMe, AuthenticationMethod.Sbc);

                    Application.Initialize(loginResult);
                    Session.Initialize(loginResult);

                    // A theme is applied only when the result carries a non-empty id for a theme
                    // that is not the default one.
                    if ((loginResult.ActiveTheme != null) && (loginResult.ActiveTheme.Id != Guid.Empty) && (!loginResult.ActiveTheme.IsDefault))
                    {
                        ApplyUserTheme(loginResult.ActiveTheme);

                        if (Session?.DistributionChannelId != null)
                        {
                            Application.SetDefaultThemeClasses(ApiRepository, Session.DistributionChannelId);
                        }
                    }

                    // A redirect happens only if Session.Initialize produced a SessionToken.
                    // Otherwise control falls through to the login page with no error message
                    // added.
                    if (SessionToken != null)
                    {
                        // Only local URLs are followed. For example, "/Reports" is accepted but an
                        // absolute URL to another site is not. Url.Content resolves a leading "~/"
                        // against the application base.
                        if (!string.IsNullOrEmpty(returnUrl) && Url.IsLocalUrl(returnUrl))
                        {
                            return Redirect(Url.Content(returnUrl));
                        }

                        return RedirectToAction("Index", "Home", new { area = GetAreaName() });
                    }
                }
                else
                {
                    SetLoginError(loginResultBase as UserLoginResultWrong);
                }
            }
            return ViewLoginPage();
        }

        /// <summary>
        /// JSON endpoint. For distributors it reports success without storing anything.
        /// </summary>
        [HttpPost]
        public ActionResult SaveBasemapToUserProfile([FromBody] SaveBasemapToUserProfileViewModel model)
        {
            if(Session.UserPrivileges == UserPrivileges.Distributor)
            {
                return Json(new { Success = true });
            }

            // Numbers that are not declared members of BasemapStyle are rejected before any remote
            // call is made.
            if (!Enum.IsDefined(typeof(BasemapStyle), model.BasemapStyle))
            {
                return Json(new { Success = false });
            }

            // The user is read, the preference is changed and the preferences are written back.
            // Session is updated last, so it changes only after the remote update has returned.
            // Any exception is logged and reported as Success false.
            try
            {
                var user = ApiRepository.GetUser(CurrentUserId, SessionToken);
                user.Preferences.BasemapStyle = (int) model.BasemapStyle;
                ApiRepository.UpdateUserPreferences(user.CredentialId, user.Preferences, SessionToken);
                Session.BasemapStyle = model.BasemapStyle;
                return Json(new { Success = true });
            }
            catch (Exception e)
            {
                Log.Error(e, "Saving preferred basemap style failed");
                return Json(new { Success = false });
            }
        }

        /// <summary>
        /// When no files exist yet for the theme id they are created. Otherwise the bundle is
        /// rebuilt and the theme timestamp is updated. Both branches use the hyphenated "D" text
        /// form of the Guid, which is also what Convert.ToString gives.
        /// </summary>
        private void ApplyUserTheme(Theme theme)
        {
            if (!ThemesUtility.CheckThemeFilesExists(Convert.ToString(theme.Id), _hostingEnvironment))
            {
                ThemesUtility.CreateThemeFiles(theme, _hostingEnvironment, Application);
            }
            else
            {
                ThemesUtility.CreateThemeBundle(theme.Id.ToString("D", System.Globalization.CultureInfo.InvariantCulture), _bundleProvider);
                ThemesUtility.UpdateThemeTimestamp(theme.Id, Application, true);
            }
        }

        /// <summary>
        /// Stores the language in Session and, for signed-in users, remotely as well. It then
        /// writes the request-culture cookie (HttpOnly, valid for one year) so localization uses
        /// that language on later requests, and redirects back.
        /// </summary>
        [AllowAnonymous]
        public ActionResult SetLanguage([FromQuery] string lang)
        {
            Session.CurrentLanguage = lang;

            if (User.Identity.IsAuthenticated)
            {
                ApiRepository.ChangeCurrentLanguage(SessionToken, lang);
            }

            Response.Cookies.Append(
                CookieRequestCultureProvider.DefaultCookieName,
                CookieRequestCultureProvider.MakeCookieValue(new RequestCulture(lang)),
                new CookieOptions()
                {
                    Expires = DateTimeOffset.Now.AddYears(1),
                    HttpOnly = true
                }
            );

            // A local Referer, such as "/Account/Register", is followed as it is.
            var referer = Request.Headers["Referer"].ToString();

            if (!string.IsNullOrEmpty(referer) && Url.IsLocalUrl(referer))
            {
                return Redirect(referer);
            }

            // An absolute http or https Referer is also followed when its host matches the request
            // host, ignoring case and port. Any other scheme, any other host or an empty header
            // sends the user home.
            if (Uri.TryCreate(referer, UriKind.Absolute, out var refererUri)
                && (refererUri.Scheme == Uri.UriSchemeHttp || refererUri.Scheme == Uri.UriSchemeHttps)
                && string.Equals(refererUri.Host, Request.Host.Host, StringComparison.OrdinalIgnoreCase))
            {
                return Redirect(refererUri.AbsoluteUri);
            }

            return RedirectToAction("Index", "Home");
        }

        /// <summary>
        /// Same login flow as the Index post, but with the shop field names. RememberMe is always
        /// false and no theme is applied; errors use the same "UserName" and "Password" keys.
        /// </summary>
        [AllowAnonymous, HttpPost]
        public async Task<ActionResult> OrderWizardLogin([FromForm] ShopLoginModel model, [FromQuery] string returnUrl)
        {
            if (string.IsNullOrEmpty(model.ShopUserName))
            {
                ModelState.AddModelError("UserName", Lang.Raw("IDS_USER_PROFILE_ERROR_USERNAME_IS_REQUIRED"));
            }

            if (string.IsNullOrEmpty(model.ShopPassword))
            {
                ModelState.AddModelError("Password", Lang.Raw("IDS_USER_PROFILE_ERROR_PASWORD_IS_REQUIRED"));
            }

            if (ModelState.IsValid)
            {
                // do not wipe out the session using "session.Initialize" if we are from "OrderWizard"
                Session.IsFromWizardLogin = true;

                var result = Request.GetUserAgentInfo();

                var login = new UserLogin
                {
                    UserName = model.ShopUserName,
                    Password = model.ShopPassword,
                    Browser = result.UA.Family,
                    BrowserVersion = result.UA.Major + "." + result.UA.Minor,
                    OperatingSystem = result.OS.Family,
                    OperatingSystemVersion = result.OS.Major + "." + result.OS.Minor,
                    IsInteractive = true
                };

                var loginResultBase = ApiRepository.Login(login);
                var loginResult = loginResultBase as UserLoginResultOK;

                if (loginResult != null)
                {
                    if (loginResult.Privileges == (int)UserPrivileges.User && Application.DisableUserLogin)
                    {
                        ModelState.AddModelError("", Lang.Raw("IDS_ADMIN_DISABLE_USER_LOGIN_MESSAGE"));
                        return ViewLoginPage();
                    }

                    await AuthFacade.CreateAuthAndSharedCookies(HttpContext, loginResult, false, AuthenticationMethod.Sbc);

                    Application.Initialize(loginResult);
                    Session.Initialize(loginResult);

                    if (SessionToken != null)
                    {
                        if (!string.IsNullOrEmpty(returnUrl) && Url.IsLocalUrl(returnUrl))
                        {
                            // Unlike Index, the local returnUrl is redirected to directly, without
                            // passing through Url.Content.
                            return Redirect(returnUrl);
                        }
                        else
                        {
                            //account for wizard SBC's that are not at the domain root.
                            var refererString = Request.Headers["Referer"].ToString();

                            // The Referer's query string is reduced to a path under the
                            // application root. For example, "?r=%2fsbc%2fShop" keeps the text
                            // after "%2fsbc" and redirects to "~/%2fShop". "?r=%2fShop%2fCart"
                            // keeps the text after the first "%2f" and gives "~/Shop%2fCart".
                            // "?r=/Shop/Cart" keeps the text after the first "/" and gives
                            // "~/Shop/Cart".
                            if (!string.IsNullOrWhiteSpace(refererString))
                            {
                                System.Uri referer;
                                // A header that cannot be parsed as a Uri skips the query handling
                                // and leads to the home redirect.
                                if (!Uri.TryCreate(refererString, UriKind.RelativeOrAbsolute, out referer))
                                {
                                    referer = null;
                                }

                                if ((referer != null) && !string.IsNullOrEmpty(referer.Query))
                                {
                                    var newQuery = referer.Query;
                                    if (newQuery.IndexOf("%2f", StringComparison.InvariantCultureIgnoreCase) != -1)
                                    {
                                        var indexOfsbc = newQuery.IndexOf("%2fsbc", StringComparison.InvariantCultureIgnoreCase);

                                        if (indexOfsbc == -1)
                                            newQuery = newQuery.Substring(newQuery.IndexOf("%2f", StringComparison.InvariantCultureIgnoreCase) + 3);
                                        else
                                            newQuery = newQuery.Substring(newQuery.IndexOf("%2fsbc", StringComparison.InvariantCultureIgnoreCase) + 6);
                                    }
                                    else
                                    {
                                        // When the query has no "/", IndexOf returns -1 and the +1
                                        // makes it 0, so the whole query, "?" included, is
                                        // appended; "?x=1" becomes "~/?x=1".
                                        newQuery = newQuery.Substring(newQuery.IndexOf("/", StringComparison.InvariantCultureIgnoreCase) + 1);
                                    }

                                    return Redirect("~/" + newQuery);
                                }
                            }

                            // Used when there is no Referer or it has no query.
                            return RedirectToAction("Index", "Home");
                        }
                    }
                }
                else
                {
                    SetLoginError(loginResultBase as UserLoginResultWrong);
                }
            }
            return ViewLoginPage();
        }

        /// <summary>
        /// A null result means the login returned something other than UserLoginResultWrong, which
        /// gets the generic message. The message is added under an empty key, so the view shows it
        /// as a model-level error.
        /// </summary>
        private void SetLoginError(UserLoginResultWrong loginResult)
        {
            string errorMessage;

            if (loginResult == null)
            {
                errorMessage = Lang.Raw("IDS_UNAUTHORIZED_PAGE_MESSAGE");
            }
            else
            {
                switch (loginResult.RejectReason)
                {
                    case UserLoginRejectReason.WrongPassword:
                        // Tells the view that the password was wrong. The remaining attempt count
                        // fills the message's first placeholder.
                        ViewBag.passwordWrong = true;
                        errorMessage = string.Format(Lang.Raw("IDS_UNAUTHORIZED_PAGE_MESSAGE_REMAINING"), loginResult.RemainingLoginCount);
                        break;
                    case UserLoginRejectReason.Locked:
                        // The unlock time fills the placeholder in "yyyy-MM-dd HH:mm:ss" form.
                        errorMessage = string.Format(Lang.Raw("IDS_UNAUTHORIZED_PAGE_MESSAGE_LOCKED"),
                            loginResult.UnlockDate.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                        break;
                    default:
                        errorMessage = Lang.Raw("IDS_UNAUTHORIZED_PAGE_MESSAGE");
                        break;
                }
            }

            ModelState.AddModelError("", errorMessage);
        }

        [DoNotValidateLicense]
        public async Task<ActionResult> LogOff()
        {
            // Logs out with reason "manual" and then returns to the login page.
            await AuthFacade.DoLogOut(HttpContext, ApiRepository, Session, "manual");

            return RedirectToAction("Index");
        }

        // GET: /Account/ForgottenPassword
        [AllowAnonymous]
        public ActionResult ForgottenPassword()
        {
            return View("~/Views/Publicpages/ForgottenPassword.cshtml");
        }

        // POST: /Account/ForgottenPassword
        [AllowAnonymous]
        [HttpPost]
        public ActionResult ForgottenPassword([FromForm] ForgottenPassword model)
        {
            // When the model is valid, recovery is requested and the sent message is always shown,
            // whatever the outcome, because the call returns nothing that is checked here. The
            // same view renders in both cases.
            if (ModelState.IsValid)
            {
                ApiRepository.RecoverForgottenPassword(model.Email);
                this.AddSuccessMessage(Lang.Raw("IDS_EMAIL_SENT_SUCCESS_MESSAGE"));
                model.ShowSentMessage = true;
            }
            return View("~/Views/Publicpages/ForgottenPassword.cshtml", model);
        }

        [AllowAnonymous]
        public ActionResult RecoverPassword([FromRoute] string id)
        {
            // The route id becomes the token carried by the form, and the cookie-policy dialog is
            // turned off for this page.
            ViewBag.ShowCookiePolicyDialog = false;
            return View("~/Views/Publicpages/RecoverPassword.cshtml", new RecoverPassword
            {
                Token = id,
            });
        }

        /// <summary>
        /// POST: ValidatePassword adds any password errors under the "Password" key before
        /// ModelState is read.
        /// </summary>
        [AllowAnonymous, HttpPost]
        public async Task<ActionResult> RecoverPassword([FromForm] RecoverPassword model)
        {
            // check for password errors
            UsersUtility.ValidatePassword("Password", ModelState, 0, model.Password, Lang);

            if (ModelState.IsValid)
            {
                var result = ApiRepository.RecoverPassword(model.Token, model.Password);

                // Any result other than Ok logs the current session out with reason
                // "password_change" and sends the user back to request a new link.
                if (result == PasswordResetResult.Ok)
                {
                    this.AddSuccessMessage(Lang.Raw("IDS_RECOVER_PASSWORD_SUCCESS"));
                    return RedirectToAction("Index");
                }

                await AuthFacade.DoLogOut(HttpContext, ApiRepository, Session, "password_change");

                this.AddErrorMessage(Lang.Raw("IDS_RECOVER_PASSWORD_ERROR_TOKENINVALID"));
                return RedirectToAction("ForgottenPassword");
            }

            // An invalid model renders again with the posted model, so the token is kept for the
            // next try.
            return View("~/Views/Publicpages/RecoverPassword.cshtml", model);
        }

        // GET: /Account/Register
        [AllowAnonymous]
        public ActionResult Register([FromQuery] bool success = false)
        {
            // Self-registration is refused with an exception while sign-up is disabled. The
            // success query flag is passed on to the view.
            if (Application.DisableUserSignUp)
            {
                throw new SbcUnAuthorizedAccessException();
            }

            // System.Tuple can be deconstructed like this through the standard Deconstruct
            // extension methods.
            var (languagesDictionary, privacyNotice, userDataEntries) = InitializeUserRegistration();

            return View("~/Views/PublicPages/Register.cshtml",
                new RegisterViewModel
                {
                    User = null,
                    DefaultLanguageSelection = languagesDictionary,
                    PrivacyNotice = privacyNotice,
                    UserDataEntries = userDataEntries,
                    Captcha = GetCaptchaImageUrl(),
                    Success = success,
                    IsAutoSubscriptionEnabled = ApiRepository.HasAutoSubscriptionPackages()
                });
        }


        //
        // POST: /Account/Register
        [AllowAnonymous, HttpPost]
        public ActionResult Register([FromForm]string imageHidden)
        {
            var (languagesDictionary, privacyNotice, userDataEntries) = InitializeUserRegistration();

            IFormFile file = null;
            // Only the first uploaded file is used; with no uploads, file stays null.
            if (Request.Form.Files.Count > 0)
            {
                file = Request.Form.Files[0];
            }

            var newUser = WcfUser.ForNewUser();
            // Fills the new user from the raw form using the caller's session identity, which may
            // be anonymous. ValidateUserDetails then adds its errors to ModelState.
            UsersUtility.FillUserFromInterface(ApiRepository, Session.CurrentUserId, Session.UserPrivileges, Application.IsSmartNetLicense,
                newUser, Request.Form, file, imageHidden, userDataEntries, Session.CurrentCredentialId);
            UsersUtility.ValidateUserDetails(ApiRepository, ModelState, newUser, userDataEntries, Lang, file, "", UserPrivileges.User);

            // The expected text is read and cleared before the comparison, so each captcha can be
            // checked only once; a retry uses the new image made when the form renders again. The
            // comparison is case-sensitive, so "AbC" against "abc" fails, and a missing expected
            // text counts as a mismatch.
            var captchaUserInput = Request.Form["captchaUserInput"];
            var expectedCaptchaText = Session.CaptchaText;
            Session.CaptchaText = null;

            if (string.IsNullOrEmpty(captchaUserInput))
            {
                ModelState.AddModelError("captchaUserInput", string.Format(Lang.Raw("IDS_CAPTCHA_EMPTY_ERROR_NEW")));
            }
            else
            {
                if (string.IsNullOrEmpty(expectedCaptchaText) || string.Compare(expectedCaptchaText, captchaUserInput, StringComparison.InvariantCulture) != 0)
                {
                    ModelState.AddModelError("captchaUserInput", Lang.Raw("IDS_CAPTCHA_MISMATCH_ERROR"));
                }
            }

            bool isTermAccepted = false;
            // A checked checkbox posted together with its hidden field arrives as "true,false",
            // and the first part decides. A lone "false" adds the error. When the field is absent,
            // no error is added and the value stays false.
            if (!string.IsNullOrEmpty(Request.Form["IsTermsOfUseAccepted"]))
            {
                isTermAccepted = Convert.ToBoolean(Request.Form["IsTermsOfUseAccepted"].ToString().Split(',')[0]);
                if (!isTermAccepted)
                {
                    ModelState.AddModelError("IsTermsOfUseAccepted", Lang.Raw("IDS_ACCEPT_TERMS_REQUIRED_MESSAGE"));
                }
            }


            if (ModelState.IsValid)
            {
                try
                {
                    // These values are set on the server regardless of the form, so a new account
                    // is always a plain, inactive user in channel 0 until it is activated, for
                    // example through RegistrationConfirmation.
                    newUser.Privileges = UserPrivileges.User;
                    newUser.SetDefaults();
                    newUser.DistributionChannelId = 0;
                    newUser.Status = UserStatus.Inactive;
                    ApiRepository.RegisterNewUser(newUser);

                    this.AddSuccessMessage(Lang.Raw("IDS_REGISTRATION_CONFIRMATION_OK"));

                    this.AddSuccessMessage(Lang.Raw("IDS_USER_REGISTRATION_CONFIRMATION_MESSAGE_LINE_1"));
                    this.AddSuccessMessage(Lang.Raw("IDS_USER_REGISTRATION_CONFIRMATION_MESSAGE_LINE_2"));

                    // Privileges of -1 are treated as having no signed-in user, and that user goes
                    // to the login page. Individual users go to their own list. Every other caller
                    // falls through and sees the register view again with the new user.
                    if ((int)Session.UserPrivileges == -1)
                    {
                        return RedirectToAction("Index", "Account");
                    }

                    if (Session.UserPrivileges == UserPrivileges.IndividualUser)
                    {
                        return RedirectToAction("Index", "IndividualUsers");
                    }

                }
                catch (SbcFaultException e)
                {
                    // Only the "InvalidLicense" fault code adds a message; other codes re-render
                    // the form with no added error.
                    if (e.Code == "InvalidLicense")
                    {
                        ModelState.AddModelError("", Lang.Raw("IDS_ERROR_PROCESSING_REQUEST"));
                    }
                }
                catch (Exception e)
                {
                    ModelState.TryAddModelException("", e);
                    this.AddErrorMessage(e.Message);
                    this.AddErrorMessage(e.ToString());
                }
            }

            // The posted user is passed back so the fields stay filled. A fresh captcha is
            // generated because the previous one was cleared.
            return View("~/Views/PublicPages/Register.cshtml",
                new RegisterViewModel
                {
                    User = newUser,
                    DefaultLanguageSelection = languagesDictionary,
                    PrivacyNotice = privacyNotice,
                    UserDataEntries = userDataEntries,
                    Captcha = GetCaptchaImageUrl(),
                    IsAutoSubscriptionEnabled = ApiRepository.HasAutoSubscriptionPackages(),
                    IsTermsOfUseAccepted = isTermAccepted
                });
        }

        [AllowAnonymous]
        public ActionResult RegistrationConfirmation([FromRoute]string id)
        {
            // An empty id renders the view with false and makes no remote call.
            var result = false;
            if (!string.IsNullOrEmpty(id))
            {
                // Item1 is the success flag. Item2 becomes the session language, so the
                // confirmation page renders in that language.
                var activatedUser = ApiRepository.ActivateUser(id);
                result = activatedUser.Item1;

                Session.CurrentLanguage = activatedUser.Item2;
            }

            return View(result);
        }

        [AllowAnonymous]
        public ActionResult ReadPrivacyNotice()
        {
            // The document bytes are returned as a PDF. When no document exists, a localized
            // plain-text message is returned instead.
            var privacyNotice = ApiRepository.GetDocumentByDocumentType(DocumentContentType.PrivacyNotice);

            if (privacyNotice == null)
            {
                return Content(Lang.Raw("IDS_PRIVACY_NOTICE_DOCUEMENT_NOT_FOUND"));
            }

            return new FileContentResult(privacyNotice.Content, "application/pdf");
        }

        [AllowAnonymous]
        public ActionResult ReadTermsOfUse()
        {
            // Same pattern as the privacy notice, applied to the terms of use.
            var termsOfUse = ApiRepository.GetDocumentByDocumentType(DocumentContentType.TermsOfUse);

            if (termsOfUse == null)
            {
                return Content(Lang.Raw("IDS_NO_TERMS_OF_USE_DOCUEMENT_NOT_FOUND"));
            }

            return new FileContentResult(termsOfUse.Content, "application/pdf");
        }

        [AllowAnonymous]
        public ActionResult GenerateCaptcha()
        {
            // Returns a new data URL as JSON. It also replaces the session captcha text, so any
            // image shown earlier no longer matches.
            return Json(GetCaptchaImageUrl());
        }

        [AllowAnonymous]
        public ActionResult SBCStatus()
        {
            // Returns a fixed JSON body without calling the backend.
            return Json(new { Status = "OK" });
        }

        [AllowAnonymous]
        public ActionResult SsoCallback()
        {
            // Target of the OpenID Connect round trip. The user goes home only when authenticated
            // and the session privileges are not -1; otherwise back to the login page.
            return User.Identity.IsAuthenticated && (int)Session.UserPrivileges != -1 ?
                RedirectToAction("Index", "Home") :
                RedirectToAction("Index", "Account");
        }

        [AllowAnonymous]
        public ActionResult SsoLogin()
        {
            // no SSO configuration present
            var configuration = ApiRepository.GetSsoConfiguration();

            // Answers 503 when SSO is not usable. Otherwise it challenges the "OpenIdConnect"
            // scheme, which returns to SsoCallback.
            if (!IsSsoConfigured(configuration))
            {
                return this.StatusCode(503, "SSO not configured or not yet connected to CS");
            }

            var authenticationProperties = new AuthenticationProperties { RedirectUri = Url.Action("SsoCallback", "Account") };
            return new ChallengeResult("OpenIdConnect", authenticationProperties);
        }

        /// <summary>
        /// Collects the data both Register actions need. The contact-form entries are materialized
        /// once, and the privacy notice is reduced to a yes/no flag without keeping its bytes.
        /// </summary>
        private Tuple<System.Collections.Generic.Dictionary<string, string>, bool, UserContactFormEntry[]> InitializeUserRegistration()
        {
            var languagesDictionary = HttpContext.GetLanguageDictionary();
            var userDataEntries = ApiRepository.GetUserContactFormEntries().ToArray();

            // check if privacy notice is available 
            var privacyNotice = ApiRepository.GetDocumentByDocumentType(DocumentContentType.PrivacyNotice);

            return Tuple.Create(languagesDictionary, privacyNotice != null, userDataEntries);
        }

        private string GetCaptchaImageUrl()
        {
            // Creates a 150×50 Arial image with six random characters. The text goes into Session
            // before rendering, so validation checks the same text the image shows. The PNG is
            // returned as a base64 data URL that an img src can use directly, and the stream is
            // disposed after ToArray.
            var ci = new CaptchaImageGenerator(150, 50, new FontFamily("Arial"));
            var captchaText = ci.CreateRandomText(6);
            ci.SetText(captchaText);
            Session.CaptchaText = captchaText;

            ci.GenerateImage();
            using (var stream = new MemoryStream())
            {
                ci.Image.Save(stream, ImageFormat.Png);
                return "data:image/png;base64," + Convert.ToBase64String(stream.ToArray());
            }
        }
    }


}
