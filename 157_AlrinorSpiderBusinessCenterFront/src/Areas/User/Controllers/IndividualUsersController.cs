/*
 * Serves the signed-in account's own pages: profile viewing and editing, connection details,
 * subscriptions with region maps, subscription renewal, the profile picture, and an NTRIP caster
 * reachability check. The profile actions branch on the session's privileges: Consumer accounts go
 * through the credential-based ConsumerDetails pair, and every other role goes through UserDetails
 * and UserDetailsSave. Both paths first run an Initialize method, which fills the view bag and the
 * shared _userContactFormEntries array. The later fill and validation helpers read that array, so
 * the Initialize call must come first. Changes are sent through ApiRepository with the session
 * token, and the session's cached picture is updated after each successful save.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Localization;
using Region = Alrinor.Spider.BusinessCenter.WCFInterfaces.Region;
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Controllers
{
    [Authorize]
    public sealed class IndividualUsersController : SbcUserControllerBase
    {
        /// <summary>
        /// Per-request cache of the contact form definitions. It is null until InitializeUser or
        /// InitializeConsumer runs, and both save paths pass it to UsersUtility.
        /// </summary>
        private UserContactFormEntry[] _userContactFormEntries;

        [NonAction]
        private ActionResult UserDetails()
        {
            // Restores validation errors that a previous request may have stored in TempData, so
            // they show again on this GET.
            ModelState.Merge((ModelStateDictionary)TempData["ModelState"]);
            InitializeUser();
            var wcfUser = ApiRepository.GetUser(CurrentUserId, SessionToken);
            var subscriptionViews = ApiRepository.GetAllSubscriptionsByUser(SessionToken, CurrentUserId).ToList();
            var packageList = new List<ServicePackageIndexDto>();

            // Makes one service package lookup per subscription, so packageList lines up index by
            // index with subscriptionList in the view.
            foreach (var subscriptionView in subscriptionViews)
            {
                var servicePackage = ApiRepository.GetServicePackage(subscriptionView.ServicePackageId, SessionToken);
                packageList.Add(servicePackage);
            }
            ViewBag.packageList = packageList;
            ViewBag.subscriptionList = subscriptionViews;
            return View("UserDetails", wcfUser);
        }

        [NonAction]
        private ActionResult UserDetailsSave(string imageHidden)
        {
            InitializeUser();
            IFormFile picture = null;
            if (Request.Form.Files.Count > 0)
            {
                // Only the first uploaded file is treated as the picture; any further files are
                // ignored.
                picture = Request.Form.Files[0];
            }

            var wcfUser = ApiRepository.GetUser(CurrentUserId, SessionToken);
            // The old user name and NTRIP user name are captured before FillUserFromInterface
            // overwrites wcfUser with the form values. This lets validation compare the submitted
            // names against the stored ones.
            var oldLogin = wcfUser.UserName;
            var oldNtripLogin = wcfUser.NtripUserName;
            UsersUtility.FillUserFromInterface(ApiRepository, Session.CurrentUserId, Session.UserPrivileges, Application.IsSmartNetLicense,
                wcfUser, Request.Form, picture, imageHidden, _userContactFormEntries, Session.CurrentCredentialId);

            UsersUtility.ValidateUserDetails(ApiRepository, ModelState, wcfUser, _userContactFormEntries, Lang, picture, oldLogin, Session.UserPrivileges, oldNtripLogin);
            if (ModelState.IsValid)
            {
                try
                {
                    // The user is saved with empty subscription and string arrays, then saved
                    // again through the admin-notifying call. Both calls must succeed before the
                    // session picture and the success redirect are applied.
                    ApiRepository.ModifyUser(wcfUser, Array.Empty<SubscriptionEditDto>(), Array.Empty<string>(), SessionToken);
                    ApiRepository.ModifyUserAndNotifyAdmin(wcfUser, SessionToken);
                    Session.UserPicture = wcfUser.Picture;
                    var msg = Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE");
                    NotificationBoxes.AddSuccessMessage(this, msg);
                    return RedirectToRoute("User_MyProfile");
                }
                catch (SbcFaultException ex)
                {
                    // Known fault codes become model errors and the form is shown again. Any other
                    // code is rethrown unchanged.
                    switch (ex.Code)
                    {
                        case "LicenseCountExceededException":
                        case "SubscriptionIdMustBeUnique":
                            ModelState.AddModelError("", ex.Message);
                            break;
                        case "CannotChangeDc":
                            ModelState.AddModelError("", Lang.Raw(ex.Message));
                            break;
                        case "UserActivationConflictWithGS":
                            ModelState.AddModelError("", Lang.Raw("IDS_USER_ERROR_CANT_ACTIVATE_GS_EXISTS"));
                            break;
                        case "InvalidUsername":
                            ModelState.AddModelError("", Lang.Raw("IDS_USER_ERROR_USERNAMES_CONFLICT"));
                            break;
                        default:
                            throw;
                    }
                }
            }

            // Reached when validation or a known fault fails. The view gets wcfUser, which still
            // holds the submitted values, so the user's edits are not lost.
            return View("UserDetails", wcfUser);
        }

        [CheckSessionToken]
        [Authorize(Roles = "User, EnterpriseConsumer")]
        public ActionResult ConnectionDetails()
        {
            return View();
        }

        [CheckSessionToken]
        [Authorize(Roles = "User, EnterpriseConsumer")]
        public JsonResult ConnectionDetailsByUser(DataTableParameters parameters)
        {
            var queryDetails = parameters.ToQueryDetails();
            var res = ApiRepository.GetProductsByCredentialId(queryDetails, SessionToken);
            // The row index is passed into each model together with the entry. The JSON shape
            // (Result, Records, TotalCount) is what the table client reads.
            IEnumerable<ConnectionDetailsModel> entries = res.Entries.Select((p, index) => new ConnectionDetailsModel(p, index));
            return Json(new { Result = "OK", Records = entries.ToList(), res.TotalCount });
        }

        [Authorize]
        [Authorize(Roles = "User, EnterpriseConsumer")]
        public ActionResult MyProfile()
        {
            // Only the Consumer privilege uses the consumer pages; every other privilege gets the
            // full user details.
            return Session.UserPrivileges == UserPrivileges.Consumer ? ConsumerDetails() : UserDetails();
        }

        [HttpPost]
        [Authorize(Roles = "User, EnterpriseConsumer")]
        public ActionResult MyProfile([FromForm]string imageHidden)
        {
            if (Session.UserPrivileges == UserPrivileges.Consumer)
                return ConsumerDetails(imageHidden);

            return UserDetailsSave(imageHidden);
        }

        [CheckSessionToken]
        [Authorize(Roles = "User")]
        public ActionResult MySubscriptions()
        {
            var wcfUser = ApiRepository.GetUser(CurrentUserId, SessionToken);
            var subscriptionViews = ApiRepository.GetAllSubscriptionsByUser(SessionToken, CurrentUserId);
            var models = new List<SubscriptionViewUserModel>();
            var regionsIds = new List<int>();
            // Region ids from all packages are gathered so the regions can be fetched in a single
            // call later. For example, packages with regions [1,2] and [2,3] give the ids 1, 2 and
            // 3.
            foreach (var subscriptionView in subscriptionViews)
            {
                var servicePackage = ApiRepository.GetServicePackage(subscriptionView.ServicePackageId, SessionToken);
                var model = SubscriptionViewUserModelExtensions.ToSubscriptionViewUserModel(subscriptionView, servicePackage, Lang);
                models.Add(model);
                regionsIds.AddRange(servicePackage.Regions.Select(x => x.Id));
            }
            var regionIds = regionsIds.Distinct().ToArray();
            var regions = new List<Region>();
            // The region query is skipped when no package has regions, which leaves the geography
            // dictionary empty.
            if (regionIds.Any())
            {
                var res = ApiRepository.GetRegionsInMemory(SessionToken, new WcfQueryDetails
                {
                    IdFilter = regionIds
                });
                regions.AddRange(res.Entries);
            }
            // Keyed by region id, so the regions returned must not repeat an id. Distinct above
            // already keeps the requested ids unique.
            var oGeo = regions.ToDictionary(c => c.Id, c => GetGeoJsonFromWkbGeography(c.WcfGeography) );
            ViewBag.SubscriptionRegionsGeography = oGeo;

            // A missing (null) configuration value converts to false, which disables renewal in
            // the view.
            var enableSubscriptionRenewal = Convert.ToBoolean(ApiRepository.GetConfiguration("EnableCustomerSubscriptionRenewal"));
            // Subscriptions are listed newest first.
            models = models.OrderByDescending(x => x.CreatedDate).ToList();
            var subscribedPackageId = 0;
            // The confirmation message and the subscribed package id are set by an earlier request
            // through TempData. Without a message the package id stays 0.
            if (TempData["confirmationMessage"] != null)
            {
                NotificationBoxes.AddSuccessMessage(this, Convert.ToString(TempData["confirmationMessage"]));
                subscribedPackageId = Convert.ToInt32(TempData["SubscribedPackageId"]);
                
            }
            return View(new ShowSubscriptionsViewModel(models, wcfUser, enableSubscriptionRenewal, subscribedPackageId, oGeo));
        }

        [CheckSessionToken]
        [HttpPost]
        [Authorize(Roles = "User")]
        public ActionResult RenewSubscription([FromRoute] string id)
        {
            ApiRepository.RenewSubscriptionByUser(id, SessionToken);
            NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));
            // Keeps the current TempData entries for the next request, so messages survive this
            // JSON response.
            TempData.Keep();
            // Reloads the session from the server so the session state matches the renewed
            // subscription.
            Session.Initialize(ApiRepository.GetSbcUserBySessionToken(SessionToken));
            return Json(new RenewSubscriptionResultViewModel { Success = true });
        }

        public ActionResult ViewProfilePicture()
        {
            // A null session picture means it has not been loaded yet. An empty array means it was
            // loaded and no picture exists.
            byte[] bytes = Session.UserPicture;
            if (bytes == null)
            {
                var wcfUser = ApiRepository.GetUser(CurrentUserId, SessionToken);
                Session.UserPicture = wcfUser.Picture;
                // If the server has no picture, null is cached, so the next request looks it up
                // again. This request then uses an empty array.
                bytes = wcfUser.Picture ?? Array.Empty<byte>();
            }
            if (bytes.Length == 0)
            {
                // An empty picture is replaced by a placeholder PNG. Stored pictures are always
                // served as JPEG.
                return File(ImagesUtility.EmptyPngImage, "image/png");
            }
            return File(bytes, "image/jpeg");
        }

        [HttpPost]
        public async Task<ActionResult> CheckNtripCaster([FromBody]CheckConnectivityViewModel model)
        {
            // The && short-circuits, so no network connection is attempted unless the host and
            // port match the user's caster. Any exception from either step gives false.
            bool isAvailable;
            try
            {
                // Only the caster that the user's settings (or the configured default) name is checked.
                isAvailable = UsersUtility.IsUsersNtripCaster(ApiRepository, CurrentUserId, SessionToken, model.Hostname, model.Port)
                    && await CheckNtripConnectivity(model.Hostname, model.Port);
            }
            catch (Exception)
            {
                isAvailable = false;
            }

            return Json(isAvailable);
        }
        /// <summary>
        /// Upper bound on waiting for the TCP connect in CheckNtripConnectivity.
        /// </summary>
        private static readonly TimeSpan NtripConnectivityCheckTimeout = TimeSpan.FromSeconds(5d);
        internal static async Task<bool> CheckNtripConnectivity(string hostName, int? portNo)
        {
            // An empty host name or a missing port cannot be probed, so the result is false
            // without any network activity.
            if (string.IsNullOrEmpty(hostName) || !portNo.HasValue)
            {
                return false;
            }

            {
                try
                {
                    using (var tcpClient = new TcpClient())
                    {
                        var task = tcpClient.ConnectAsync(hostName, portNo.Value);
                        // The result of Wait is ignored. If the connect has not finished,
                        // GetStream on the unconnected client throws, and the catch below turns
                        // that into false.
                        task.Wait(NtripConnectivityCheckTimeout);

                        using (NetworkStream ns = tcpClient.GetStream())
                        {
                            using (var sw = new StreamWriter(ns, Encoding.ASCII))
                            {
                                // Sends a minimal HTTP-style request for the root path. An NTRIP
                                // caster answers this with its source table.
                                await sw.WriteLineAsync("GET / HTTP/1.1");
                                await sw.WriteLineAsync(
                                    string.Format(CultureInfo.InvariantCulture, "Host: {0}:{1}", hostName, portNo));
                                await sw.WriteLineAsync("User-Agent: connection_tester_sbc");
                                await sw.WriteLineAsync();
                                await sw.FlushAsync();

                                using (var sr = new StreamReader(ns, Encoding.ASCII))
                                {
                                    // Only the first response line is read. The caster counts as
                                    // available only if that line is "SOURCETABLE 200 OK",
                                    // compared without regard to case.
                                    var line = await sr.ReadLineAsync();
                                    return "SOURCETABLE 200 OK".Equals(line, StringComparison.OrdinalIgnoreCase);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure (DNS, refused connection, timeout, or a closed stream) is
                    // reported as unavailable rather than as an error.
                    return false;
                }
            }
        }

        private ActionResult ConsumerDetails()
        {
            InitializeConsumer();
            var wcfUser = ApiRepository.GetUser(CurrentUserId, SessionToken);
            // Records where the profile was opened from; InitializeConsumer reads this into
            // ViewBag.NavigateTo on later requests.
            Session.RedirectTo = "IndividualUsers";
            return View("ConsumerDetails", wcfUser);
        }

        private ActionResult ConsumerDetails(string imageHidden)
        {
            InitializeConsumer();
            var wcfUser = ApiRepository.GetUser(CurrentUserId, SessionToken);

            IFormFile picture = null;
            if (Request.Form.Files.Count > 0)
            {
                picture = Request.Form.Files[0];
            }

            var credential = UsersUtility.ToCredentialEditModel(ApiRepository, Request.Form, picture, imageHidden, _userContactFormEntries);
            // The restrictions were placed in the view bag by InitializeConsumer. If they are
            // absent, the NTRIP fields of wcfUser are never changed below.
            var ntripAndGpuidCredentialChangeValidations = ViewBag.UserNameAndPasswordRestrictions as UserNameAndPasswordRestrictionsViewModel;

            // When changes are not allowed, the submitted NTRIP values are replaced with the
            // stored ones before validation, so the locked values are what get checked and saved.
            if (ntripAndGpuidCredentialChangeValidations != null && !ntripAndGpuidCredentialChangeValidations.CanChangeNtripAndGpuidUsername)
            {
                credential.NtripUserName = wcfUser.NtripUserName;
            }

            if (ntripAndGpuidCredentialChangeValidations != null && !ntripAndGpuidCredentialChangeValidations.CanChangeNtripAndGpuidPassword)
            {
                credential.NtripPassword = wcfUser.NtripPassword;
            }

            UsersUtility.ValidateCredentialDetails(ApiRepository, ModelState, credential, Lang, picture, Session.UserPrivileges, wcfUser);

            // The NTRIP values are copied back onto wcfUser only when permitted, so a redisplayed
            // form never shows a locked field as edited.
            if (ntripAndGpuidCredentialChangeValidations != null && ntripAndGpuidCredentialChangeValidations.CanChangeNtripAndGpuidUsername)
            {
                wcfUser.NtripUserName = credential.NtripUserName;
            }

            if (ntripAndGpuidCredentialChangeValidations != null && ntripAndGpuidCredentialChangeValidations.CanChangeNtripAndGpuidPassword)
            {
                wcfUser.NtripPassword = credential.NtripPassword;
            }

            // These fields are copied whether or not validation passed, so an invalid form is
            // shown again with the user's input.
            wcfUser.EmailAddress = credential.EmailAddress;
            wcfUser.DefaultLanguage = credential.DefaultLanguage;
            wcfUser.Picture = credential.Picture;
            wcfUser.FirstName = credential.FirstName;
            wcfUser.LastName = credential.LastName;
            wcfUser.MobilePhone = credential.MobilePhone;
            wcfUser.Company = credential.Company;
            wcfUser.Preferences.NotificationChannels = credential.Preferences.NotificationChannels;

            if (ModelState.IsValid)
            {
                // The credential takes its id, user name and password from the stored user, so
                // this form cannot change them.
                credential.Id = wcfUser.CredentialId;
                credential.UserName = wcfUser.UserName;
                credential.Password = wcfUser.Password;
                ApiRepository.ModifyCredential(credential, SessionToken);
                Session.UserPicture = wcfUser.Picture;
                var msg = Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE");
                NotificationBoxes.AddSuccessMessage(this, msg);
            }
            // The same view is returned on success and on failure. Success is signalled only by
            // the notification box.
            return View("ConsumerDetails", wcfUser);
        }

        private void InitializeUser()
        {
            // Prepares the non-consumer edit view. Unlike InitializeConsumer, it supplies the
            // language choices and no name or password restrictions.
            ViewBag.editStatus = "True";
            ViewBag.editStatusBool = true;
            ViewBag.NavigateTo = Session.RedirectTo;
            ViewBag.UserRole = Session.UserPrivileges;
            ViewBag.DefaultLanguageSelection = HttpContext.GetLanguageDictionary();
            _userContactFormEntries = ApiRepository.GetUserContactFormEntries().ToArray();
            ViewBag.UserDataEntries = _userContactFormEntries;
        }

        private void InitializeConsumer()
        {
            ViewBag.editStatus = "True";
            ViewBag.editStatusBool = true;
            ViewBag.NavigateTo = Session.RedirectTo;
            ViewBag.UserRole = Session.UserPrivileges;
            // Fills the shared contact form entries that ConsumerDetails(string) passes to
            // ToCredentialEditModel. It also stores the restrictions that ConsumerDetails(string)
            // reads back from the view bag.
            _userContactFormEntries = ApiRepository.GetUserContactFormEntries().ToArray();
            ViewBag.UserDataEntries = _userContactFormEntries;
            ViewBag.UserNameAndPasswordRestrictions = UsersUtility.GetUserNameAndPasswordRestrictions(ApiRepository);
        }

    }
}
