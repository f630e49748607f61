/*
 * Serves the mobile "my profile" page. Both the GET and POST actions branch on the session's
 * privilege: BasicUser accounts go through the consumer flow, which edits credential fields, and
 * every other privilege goes through the full user flow, which edits the whole user record. Each
 * flow first runs its Initialize method. That fills view data and the contact form entries field,
 * which the POST handlers then pass to UsersUtility, so initialization must happen before the form
 * is read. The user POST validates status changes, saves, and may update session privileges and
 * redirect. Known service faults become model errors shown on the re-rendered page.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Mobile.Controllers
{
    [Authorize]
    public sealed class IndividualUsersController : SbcMobileControllerBase
    {
        /// <summary>
        /// Holds the contact form entries for the current request. It stays null until
        /// InitializeUser or InitializeConsumer loads it from ApiRepository, and both POST handlers
        /// read it afterwards.
        /// </summary>
        private UserContactFormEntry[] _userContactFormEntries;

        [NonAction]
        private ActionResult UserDetails()
        {
            // Pulls in errors kept in TempData under "ModelState" by an earlier request, so this
            // GET can show them.
            ModelState.Merge((ModelStateDictionary)TempData["ModelState"]);

            InitializeUser();

            var user = ApiRepository.GetUser(CurrentUserId, SessionToken);

            var subscriptions = ApiRepository.GetAllSubscriptionsByUser(SessionToken, CurrentUserId).ToList();
            // Tells the view whether any of the current user's subscriptions is an enterprise one.
            ViewBag.UserHasEnterpriseSubscription = subscriptions.Any(x => x.IsEnterprise);

            var vm = new UserDetailsViewModel
            {
                User = user
            };
            return View("UserDetails", vm);
        }

        [NonAction]
        private ActionResult UserDetails(string imageHidden)
        {
            InitializeUser();

            // Only the first uploaded file is treated as the photo. With no files, null is passed
            // on together with imageHidden.
            IFormFile userPhotoFile = null;
            if (Request.Form.Files.Count > 0)
            {
                userPhotoFile = Request.Form.Files[0];
            }

            var user = ApiRepository.GetUser(CurrentUserId, SessionToken);
            // These values are captured before FillUserFromInterface overwrites the user from the
            // form. Validation and the status checks below compare against them.
            var userOldName = user.UserName;
            var oldUserStatus = user.Status;
            var oldNtripUserName = user.NtripUserName;

            UsersUtility.FillUserFromInterface(ApiRepository, Session.CurrentUserId, Session.UserPrivileges, Application.IsSmartNetLicense, user, Request.Form, userPhotoFile,
                imageHidden, _userContactFormEntries, Session.CurrentCredentialId);

            UsersUtility.ValidateUserDetails(ApiRepository, ModelState, user, _userContactFormEntries, Lang,
                userPhotoFile, userOldName, Session.UserPrivileges, oldNtripUserName);

            // A change into Pending is rejected if the user has any subscription whose status is
            // Valid. For example, Active to Pending with one Valid subscription adds a "Status"
            // error, so nothing is saved.
            if (oldUserStatus != user.Status && user.Status == UserStatus.Pending)
            {
                var subscriptions = ApiRepository.GetAllSubscriptionsByUser(SessionToken, user.Id);
                if (subscriptions.Any(x => x.Status == SubscriptionStatus.Valid))
                {
                    ModelState.AddModelError("Status", Lang.Raw("IDS_USER_STATUS_CANNOT_GO_PENDING"));
                }
            }

            // Any change into Suspended is rejected, because this page edits the signed-in user's
            // own record.
            if (oldUserStatus != user.Status && user.Status == UserStatus.Suspended)
            {
                ModelState.AddModelError("Status", Lang.Raw("IDS_USER_STATUS_CANNOT_SELF_SUSPEND"));
            }

            if (ModelState.IsValid)
            {
                try
                {
                    // Saves the user with no subscription edits and an empty string array, so only
                    // user fields are sent.
                    ApiRepository.ModifyUser(user, new SubscriptionEditDto[0], new string[0], SessionToken);

                    // The extra notify-admin call is made only when both the edited record and the
                    // session are UnidentifiedUser.
                    if (user.Privileges == UserPrivileges.UnidentifiedUser &&
                        Session.UserPrivileges == UserPrivileges.UnidentifiedUser)
                    {
                        ApiRepository.ModifyUserAndNotifyAdmin(user, SessionToken);
                    }

                    // If the save changed the privilege level, the session is updated first. The
                    // user is then sent to Home if they became UnidentifiedUser, otherwise to Edit
                    // with keepAdminPrivileges set. No success message is added on this path.
                    if (user.Privileges != Session.UserPrivileges)
                    {
                        Session.UserPrivileges = user.Privileges;
                        return UserPrivileges.UnidentifiedUser == user.Privileges ? RedirectToAction("Index", "Home") : RedirectToAction("Edit", new { id = user.Id, keepAdminPrivileges = true });
                    }

                    var notificationMessage = Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE");
                    NotificationBoxes.AddSuccessMessage(this, notificationMessage);
                    // Redirecting after a successful save means a browser refresh will not
                    // resubmit the form.
                    return RedirectToAction("MyProfile");
                }
                catch (SbcFaultException e)
                {
                    // These two fault codes show the service's message as-is. CannotChangeDc
                    // treats the message as a localization key. The next two codes map to fixed
                    // keys, and any other code is rethrown to the caller.
                    if (e.Code == "LicenseCountExceededException" || e.Code == "SubscriptionIdMustBeUnique")
                    {
                        ModelState.AddModelError("", e.Message);
                    }
                    else if (e.Code == "CannotChangeDc")
                    {
                        ModelState.AddModelError("", Lang.Raw(e.Message));
                    }
                    else if (e.Code == "UserActivationConflictWithGS")
                    {
                        ModelState.AddModelError("", Lang.Raw("IDS_USER_ERROR_CANT_ACTIVATE_GS_EXISTS"));
                    }
                    else if (e.Code == "RegionsCountTooBig")
                    {
                        ModelState.AddModelError("", Lang.Raw("IDS_SUBSCRIPTIONS_REGIONS_SELECTION_ERROR_MESSAGE"));
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            // This point is reached when validation failed or a known fault was caught.
            // Subscriptions are reloaded so the re-rendered view keeps the enterprise flag.
            var subscriptions2 = ApiRepository.GetAllSubscriptionsByUser(SessionToken, CurrentUserId).ToList();
            ViewBag.UserHasEnterpriseSubscription = subscriptions2.Any(x => x.IsEnterprise);

            var vm = new UserDetailsViewModel
            {
                User = user
            };
            return View("UserDetails", vm);
        }

        [Authorize]
        public ActionResult MyProfile()
        {
            // BasicUser gets the consumer view, and every other privilege gets the full user
            // details view.
            if (Session.UserPrivileges == UserPrivileges.BasicUser)
            {
                return ConsumerDetails();
            }
            return UserDetails();
        }

        /// <summary>
        /// ActionName lets this POST share the MyProfile route with the GET, and it branches on
        /// privilege the same way.
        /// </summary>
        [HttpPost]
        [ActionName("MyProfile")]
        public ActionResult MyProfileSave([FromForm] string imageHidden)
        {
            if (Session.UserPrivileges == UserPrivileges.BasicUser)
            {
                return ConsumerDetails(imageHidden);
            }
            return UserDetails(imageHidden);
        }

        private ActionResult ConsumerDetails()
        {
            InitializeConsumer();
            // The WcfUser itself is the view model here, with no wrapper.
            WcfUser user = ApiRepository.GetUser(CurrentUserId, SessionToken);
            return View("ConsumerDetails", user);
        }

        [HttpPost]
        private ActionResult ConsumerDetails(string imageHidden)
        {
            InitializeConsumer();

            WcfUser user = ApiRepository.GetUser(CurrentUserId, SessionToken);

            IFormFile userPhotoFile = null;
            if (Request.Form.Files.Count > 0)
            {
                userPhotoFile = Request.Form.Files[0];
            }

            // Builds a credential edit model from the form, photo and hidden image value. It is
            // then validated against the stored user.
            CredentialEditDto cred = UsersUtility.ToCredentialEditModel(ApiRepository, Request.Form, userPhotoFile, imageHidden, _userContactFormEntries);

            UsersUtility.ValidateCredentialDetails(ApiRepository, ModelState, cred, Lang, userPhotoFile, Session.UserPrivileges, user);

            // save changes
            user.EmailAddress = cred.EmailAddress;
            // The user is updated before the validity check, so an invalid submission is
            // re-rendered showing what was typed.
            user.DefaultLanguage = cred.DefaultLanguage;
            user.Picture = cred.Picture;
            user.FirstName = cred.FirstName;
            user.LastName = cred.LastName;
            user.MobilePhone = cred.MobilePhone;
            user.Company = cred.Company;

            // Copies identity and password fields from the stored user into cred, because the
            // form-built model is not relied on for them.
            cred.Id = user.CredentialId;
            cred.UserName = user.UserName;
            cred.Password = user.Password;
            cred.Preferences = user.Preferences;


            if (ModelState.IsValid)
            {
                // Ntrip user name and password are added only here, right before saving.
                cred.Id = user.CredentialId;
                cred.UserName = user.UserName;
                cred.Password = user.Password;
                cred.NtripUserName = user.NtripUserName;
                cred.NtripPassword = user.NtripPassword;

                ApiRepository.ModifyCredential(cred, SessionToken);
                // Keeps the session's picture in step with the saved one.
                Session.UserPicture = user.Picture;
                var notificationMessage = Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE");
                NotificationBoxes.AddSuccessMessage(this, notificationMessage);
            }

            // Returns the view directly rather than redirecting, so any success message and
            // validation errors both show on this response.
            return View("ConsumerDetails", user);
        }

        /// <summary>
        /// Prepares view data for the full user form: language choices, role, contact entries,
        /// status labels and the privilege options the signed-in user may assign.
        /// </summary>
        private void InitializeUser()
        {
            ViewBag.DefaultLanguageSelection = HttpContext.GetLanguageDictionary();
            ViewBag.UserRole = Session.UserPrivileges;
            _userContactFormEntries = ApiRepository.GetUserContactFormEntries().ToArray();
            ViewBag.UserDataEntries = _userContactFormEntries;

            ViewBag.UserStatusDictionary = new Dictionary<UserStatus, string>
            {
                {UserStatus.Active, Lang.Raw("IDS_USER_STATUS_ACTIVE")},
                {UserStatus.Pending, Lang.Raw("IDS_USER_STATUS_PENDING")},
                {UserStatus.Suspended, Lang.Raw("IDS_USER_STATUS_SUSPENDED")}
            };

            var userPrivileges = Session.UserPrivileges.ToCoreModel();
            var userPrivilegesSelection = new Dictionary<UserPrivileges, string>();

            // The session privilege is converted to the core model for these comparisons, while
            // the dictionary keys stay the interface enum values. For example, an Operator ends up
            // with four options: Operator, DistributionChannelAdministrator, DealerAdministrator
            // and UnidentifiedUser.
            if (userPrivileges == Core.Model.UserPrivileges.Admin || userPrivileges == Core.Model.UserPrivileges.SuperAdmin)
            {
                userPrivilegesSelection.Add(UserPrivileges.SuperAdmin, Lang.Raw("IDS_USER_PRIVILEGES_SUPERADMIN"));
                userPrivilegesSelection.Add(UserPrivileges.SupportViewer, Lang.Raw("IDS_USER_PRIVILEGES_SUPPORTVIEWER"));
                userPrivilegesSelection.Add(UserPrivileges.DistributionChannelAdministrator, Lang.Raw("IDS_USER_PRIVILEGES_DISTRIBUTION_CHANNEL_ADMINISTRATOR"));
            }
            else if (userPrivileges == Core.Model.UserPrivileges.Operator)
            {
                userPrivilegesSelection.Add(UserPrivileges.Operator, Lang.Raw("IDS_USER_PRIVILEGES_OPERATOR"));
                userPrivilegesSelection.Add(UserPrivileges.DistributionChannelAdministrator, Lang.Raw("IDS_USER_PRIVILEGES_DISTRIBUTION_CHANNEL_ADMINISTRATOR"));
            }
            else if (userPrivileges.IsDistributionChannelLevel())
            {
                userPrivilegesSelection.Add(UserPrivileges.DistributionChannelAdministrator, Lang.Raw("IDS_USER_PRIVILEGES_DISTRIBUTION_CHANNEL_ADMINISTRATOR"));
            }

            // Every role, including any not matched above, can pick DealerAdministrator and
            // UnidentifiedUser.
            userPrivilegesSelection.Add(UserPrivileges.DealerAdministrator, Lang.Raw("IDS_USER_PRIVILEGES_DEALER_ADMINISTRATOR"));
            userPrivilegesSelection.Add(UserPrivileges.UnidentifiedUser, Lang.Raw("IDS_USER_PRIVILEGES_USER"));

            ViewBag.UserPrivilegesDictionary = userPrivilegesSelection;
        }

        /// <summary>
        /// The consumer form only needs the role and contact entries. No language, status or
        /// privilege dictionaries are set here.
        /// </summary>
        private void InitializeConsumer()
        {
            ViewBag.UserRole = Session.UserPrivileges;
            _userContactFormEntries = ApiRepository.GetUserContactFormEntries().ToArray();
            ViewBag.UserDataEntries = _userContactFormEntries;
        }
    }
}
