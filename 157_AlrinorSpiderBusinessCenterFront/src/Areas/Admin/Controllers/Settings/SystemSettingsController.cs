/*
 * Serves the admin page for system-wide settings: it loads the stored configuration entries and
 * the SSO configuration into one view model, saves edits back as key/value entries, and offers two
 * JSON endpoints for Xpos hostnames and a test mail. Index and both SaveAll paths render the same
 * "Index" view, so each must fill the same ViewBag lookups (languages, log sizes, user role,
 * postback flag) before returning. On a valid POST the order is fixed: build the settings array,
 * possibly adjust the frontend API entry, persist the configuration and SSO data, then refresh the
 * cached Application values. The private helpers supply the merged email list, the central server
 * hostname with a "localhost" fallback, and the log lifetime options.
 */
using System.Globalization;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.Frontend.Models.Settings;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers.Settings
{
    /// <summary>
    /// The ParentController for all Settings controllers
    /// </summary>
    [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
    public sealed class SystemSettingsController : SbcAdminControllerBase
    {
        /// <summary>
        /// Default method: Show the view with all necessary Dictionarys and Fields
        /// </summary>
        /// <returns>return the View</returns>
        public ActionResult Index([FromQuery] string page = null)
        {
            // Language choices for the view's language dropdown; SaveAll sets this again near its
            // end, because its view needs it too.
            ViewBag.Languages = HttpContext.GetLanguageDictionary();
            ViewBag.LogSizeDictionary = GetLogSizeDictionary();

            // The configuration is read into an array once, so the view model constructor and the
            // central server lookup below both use it without enumerating the result twice.
            var configuration = ApiRepository.GetConfiguration();
            var configurationResult = configuration as ConfigurationEntity[] ?? configuration.ToArray();

            var model = new SystemSettingsViewModel(configurationResult, ApiRepository.GetSsoConfiguration());
            // The SSO part is initialised from the frontend URL that the view model has just read
            // from the stored entries, so the model must be built before this call.
            model.Sso.Init(model.Infrastructure.FrontendUrl);
            model.General.AllEmailIDsList = GetAllEmails(model);

            // If no CentralServerHostname entry exists, the URLs are built against "localhost".
            model.Infrastructure.InitializeUrls(HttpContext, GetCentralServerFromConfiguration(configurationResult), Application.XposUrlsCached);

            ViewBag.UserRole = Session.UserPrivileges;
            ViewBag.isPostback = false;
            // The requested tab is kept both on the HttpContext and in TempData; a null page is
            // passed on unchanged.
            HttpContext.SetCurrentTab(page);
            TempData["currentTab"] = page;
            return View("Index", model);
        }


        /// <summary>
        /// The save method (HttpGet called)
        /// Redirect on the Index view
        /// </summary>
        /// <returns>Index view</returns>
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult SaveAll()
        {
            // A plain GET on SaveAll saves nothing and sends the browser to Index.
            return RedirectToAction("Index");
        }

        /// <summary>
        /// The save method (HttpPost called)
        /// </summary>
        /// <param name="model">Contains all data that will stored persistent</param>
        /// <returns>Index View</returns>
        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult SaveAll([FromForm] SystemSettingsViewModel model)
        {
            // Unlike Index, only the CentralServerHostname entry is fetched here; a null value
            // still falls back to "localhost". This runs before the validity check so the
            // redisplayed view has its URLs even when validation fails.
            model.Infrastructure.InitializeUrls(HttpContext, GetCentralServerValue(ApiRepository.GetConfiguration("CentralServerHostname")), Application.XposUrlsCached);

            // The log size options are needed on both the valid and the invalid path, because the
            // same view is rendered either way.
            ViewBag.LogSizeDictionary = GetLogSizeDictionary();

            if (ModelState.IsValid)
            {
                string ntripCasterText = null;
                // The caster entry is written only when both a host name and a port are set;
                // otherwise NtripCasterHostPort is stored as null. Example: host " caster " with
                // port 2101 gives "caster:2101", since the host is trimmed and the port is printed
                // as a plain invariant-culture integer.
                if (!string.IsNullOrEmpty(model.Infrastructure.NtripCasterHostName) && model.Infrastructure.NtripCasterPort.HasValue)
                {
                    ntripCasterText =
                        string.Format(CultureInfo.InvariantCulture, "{0}:{1:d}", model.Infrastructure.NtripCasterHostName.Trim(),
                            model.Infrastructure.NtripCasterPort.Value);
                }

                // The merged email list is part of the model the view shows again, so it is
                // recomputed from the posted forward list.
                model.General.AllEmailIDsList = GetAllEmails(model);
                // Every setting is stored as a string under a fixed key; most booleans become
                // "True" or "False". The ForwardIncomingMailsList entry joins the posted addresses
                // with ";" and needs a non-null list, as does GetAllEmails.
                var settings = new[]
                {
                    new ConfigurationEntity {Key = "AgencyName", Value = model.General.AgencyName},
                    new ConfigurationEntity {Key = "FrontendUrl", Value = model.Infrastructure.FrontendUrl},
                    new ConfigurationEntity
                        {Key = "BackendApiEnabled", Value = model.Infrastructure.BackendApiEnabled.ToString(CultureInfo.InvariantCulture)},
                    new ConfigurationEntity
                        {Key = "MobileEndpointEnabled", Value = model.Infrastructure.MobileEndpointEnabled.ToString(CultureInfo.InvariantCulture)},
                    new ConfigurationEntity
                        {Key = "SbcApiEndpointEnabled", Value = model.Infrastructure.SbcHttpApiEnabled.ToString(CultureInfo.InvariantCulture)},
                    new ConfigurationEntity {Key = "NtripCasterHostPort", Value = ntripCasterText},
                    new ConfigurationEntity {Key = "ReportingUrl", Value = model.Infrastructure.ReportingHostName},
                    new ConfigurationEntity {Key = "DefaultLanguage", Value = model.General.DefaultLanguage},
                    new ConfigurationEntity {Key = "SBCAdminHomePage", Value = model.General.AdminHomePage},
                    new ConfigurationEntity {Key = "SMTPServer", Value = model.Notification.SMTPServer},
                    new ConfigurationEntity {Key = "SMTPPort", Value = model.Notification.SMTPPort.ToString(CultureInfo.InvariantCulture)},
                    new ConfigurationEntity {Key = "SenderEmail", Value = model.Notification.SenderEmail},
                    new ConfigurationEntity { Key = "SMTPAuthenticationName", Value = model.Notification.SMTPAuthenticationName},
                    new ConfigurationEntity { Key = "SMTPAuthenticationPassword", Value = model.Notification.SMTPAuthenticationPassword},
                    new ConfigurationEntity { Key = "EnableSSLOrTLS", Value = model.Notification.EnableSSLOrTLS ? "True" : "False" },
                    new ConfigurationEntity {Key = "ShopOnLoginPage", Value = model.General.ShopOnLogin ? "True" : "False"},
                    new ConfigurationEntity {Key = "AutomaticSubscription", Value = model.General.AutomaticSubscription ? "False" : "True"},
                    new ConfigurationEntity {Key = "DisableUserSignUp", Value = model.General.DisableUserSignUp ? "True" : "False"},
                    new ConfigurationEntity {Key = "DisableUserLogin", Value = model.General.DisableUserLogin ? "True" : "False"},
                    new ConfigurationEntity {Key = "LogSize", Value = model.General.LogSize.ToString(CultureInfo.InvariantCulture)},
                    new ConfigurationEntity { Key = "DisableSiteMapOnLoginPage", Value = model.General.DisableSiteMapOnLoginPage ? "True" : "False"},
                    new ConfigurationEntity { Key = "DisablePersonalMailAddressesForContact", Value = model.Notification.DisablePersonalMailAddressesForContact ? "True" : "False" },
                    new ConfigurationEntity { Key = "DisableAutogeneratedEmails", Value = model.Notification.DisableAutogeneratedEmails ? "True" : "False" },
                    new ConfigurationEntity { Key = "EnableCustomerSubscriptionRenewal", Value = model.General.EnableCustomerSubscriptionRenewal ? "True" : "False" },
                    new ConfigurationEntity { Key = "XposPublicServerUrl", Value = model.Infrastructure.XposPublicServerUrl },
                    new ConfigurationEntity { Key = "XposPrivateServerUrl", Value = model.Infrastructure.XposPrivateServerUrl },
                    new ConfigurationEntity { Key = "XposAutoconfigServerUrl", Value = model.Infrastructure.XposAutoconfiguration ? "True" : "False" },
                    new ConfigurationEntity { Key = "DisableUsernameChange", Value = model.General.DisableUserNameChange.ToString(CultureInfo.InvariantCulture) },
                    new ConfigurationEntity { Key = "DisableUserpasswordChange", Value = model.General.DisableUserPasswordChange.ToString(CultureInfo.InvariantCulture) },
                    new ConfigurationEntity { Key = "EnableForwardIncomingMails", Value = model.General.EnableForwardIncomingMails ? "True" : "False" },
                    new ConfigurationEntity { Key = "ForwardIncomingMailsList", Value = string.Join(";", model.General.ForwardIncomingMailsList).ToString(CultureInfo.InvariantCulture) },
                    new ConfigurationEntity { Key = "SupportEmail", Value = Convert.ToString(model.General.SupportEmail) },
                    new ConfigurationEntity { Key = "DisableNtripAndGpuidUsernameChange", Value = Convert.ToString(model.General.DisableNtripAndGpuidUsernameChange) },
                    new ConfigurationEntity { Key = "DisableNtripAndGpuidPasswordChange", Value = Convert.ToString(model.General.DisableNtripAndGpuidPasswordChange) },
                    new ConfigurationEntity { Key = "DisableContactForm", Value = Convert.ToString(model.Notification.DisableContactForm) },
                };

                var curr = ApiRepository.GetConfiguration();
                // SingleOrDefault yields null when the key is missing, and then the comparison
                // below counts as changed. It throws if the key appears more than once.
                string currConfigValue = curr.SingleOrDefault(x => x.Key == "SbcApiEndpointEnabled")?.Value;
                // bool.ToString gives "True" or "False", the same form this key is stored in, so
                // the frontend API is switched only when the posted value differs from the stored
                // one.
                if (!model.Infrastructure.SbcHttpApiEnabled.ToString(CultureInfo.InvariantCulture).Equals(currConfigValue))
                {
                    // The returned flag decides what is stored: if the switch fails, the entry
                    // already built in settings is set back to the opposite of the requested
                    // value. Example: requesting true while "False" is stored, and failing, adds
                    // an error message and stores "False". Requesting false and failing adds no
                    // message and stores "True".
                    bool success = ApiRepository.UpdateFrontendApiFeature(model.Infrastructure.SbcHttpApiEnabled, false, SessionToken);
                    if (!success)
                    {
                        if (model.Infrastructure.SbcHttpApiEnabled)
                        {
                            this.AddErrorMessage(Lang.Raw("CLM_IDS_FRONTEND_API_CANNOT_CHECK"));
                        }

                        // This has to run before UpdateConfiguration below, which writes the whole
                        // settings array, including this overwritten entry.
                        settings.Single(x => x.Key == "SbcApiEndpointEnabled").Value =
                            (!model.Infrastructure.SbcHttpApiEnabled).ToString(CultureInfo.InvariantCulture);
                    }
                }

                model.General.AllEmailIDsList = GetAllEmails(model);
                ApiRepository.UpdateConfiguration(settings, SessionToken);
                // The SSO configuration is saved separately from the key/value entries and under
                // the current user's ID rather than the session token.
                ApiRepository.UpdateSsoConfiguration(model.Sso.SsoConfiguration, Session.CurrentUserId);
                // The client secret is cleared after saving so the view rendered from this model
                // does not carry it back to the browser.
                model.Sso.SsoConfiguration.ClientSecret = null;

                // The in-memory application values are updated only after the repository writes,
                // so Initialize runs after the new settings are persisted.
                Application.DefaultLanguage = model.General.DefaultLanguage;
                Application.AgencyName = model.General.AgencyName;
                Application.Initialize(ApiRepository, Request.HttpContext.RequestServices);

                // ModelState is checked again after the save steps, and the success message is
                // added only if it is still valid at this point.
                if (ModelState.IsValid)
                {
                    this.AddSuccessMessage(Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));
                }
            }

            // These ViewBag values are set on both the valid and the invalid path, because the
            // same Index view is rendered for both.
            ViewBag.isPostback = true;
            ViewBag.UserRole = Session.UserPrivileges;
            ViewBag.Languages = HttpContext.GetLanguageDictionary();


            // The SSO part is initialised again from the posted frontend URL so the view gets URLs
            // that match what was just submitted.
            model.Sso.Init(model.Infrastructure.FrontendUrl);
            return View("Index", model);
        }

        #region Partial ActionResults

        /// <summary>
        /// Get the Xpos Urls via AJAX
        /// </summary>
        /// <returns>Xpos Urls</returns>
        [HttpPost]
        public JsonResult GetXposHostname()
        {
            // The call returns a pair: the first item is sent as the public hostname, the second
            // as the private one.
            var urls = ApiRepository.GetXposPublicAndPrivateAutoconfigHostname(SessionToken);
            string publicUrl = urls.Item1;
            string privateUrl = urls.Item2;

            return Json(new { PublicHostname = publicUrl, PrivateHostname = privateUrl });
        }
        #endregion

        /// <summary>
        /// Sends a test email to firm configuration and forwarded email IDs 
        /// with SMTP server configuration settings from user selected fields.
        /// </summary>
        /// <returns>
        /// The success or failure messages in json format.
        /// </returns>
        [HttpPost]
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult SendTestMail()
        {
            // Any exception from sending is caught, and a JSON object with an "error" key is
            // returned instead of a "success" key, so the caller tells the outcome apart by which
            // key is present.
            try
            {
                ApiRepository.SendTestEmail(SessionToken);
                return Json(new { success = Lang.Raw("IDS_CONFIGURATION_TEST_EMAIL_MESSAGE") });
            }
            catch
            {
                return Json(new { error = Lang.Raw("IDS_CONFIGURATION_TEST_EMAIL_MESSAGE_FAILED") });
            }
        }
        #region Private Methods

        /// <summary>
        /// Gets all email addresses for testing SMTP configuration.
        /// </summary>
        /// <param name="model">System setting model</param>
        /// <returns>Email Addresses of available operators (users), support email address and general forwarded email addresses</returns>
        private string[] GetAllEmails(SystemSettingsViewModel model)
        {
            // The set compares case-insensitively, so operator addresses and forwarded addresses
            // that differ only in case appear once. The copy added first, from the operator list,
            // is the one kept.
            var allEmails = new System.Collections.Generic.HashSet<string>(ApiRepository.GetAllOperatorEmails(SessionToken), StringComparer.OrdinalIgnoreCase);

            // The posted forward list is merged in; this loop requires the list to be non-null.
            foreach (var email in model.General.ForwardIncomingMailsList)
            {
                allEmails.Add(email);
            }
            // Sorted with the default string comparer so the list shows in a stable order,
            // whatever order the set holds internally.
            return allEmails.OrderBy(k => k).ToArray();
        }

        /// <summary>
        /// Return central server hostname, provided as enumeration of configuration. Default value is localhost.
        /// </summary>
        /// <param name="configuration">The list of configurations.</param>
        /// <returns>The central server or "localhost".</returns>
        private static string GetCentralServerFromConfiguration(IEnumerable<ConfigurationEntity> configuration)
        {
            // Null entries are skipped and the first matching key wins; with no match the value is
            // null, which GetCentralServerValue turns into "localhost".
            var centralServer = configuration.Where(c => c != null && c.Key == "CentralServerHostname")
                .Select(c => c.Value).FirstOrDefault();
            return GetCentralServerValue(centralServer);
        }

        /// <summary>
        /// Gets the central server value or default value "localhost", if central server value is null.
        /// </summary>
        /// <param name="value">The central server.</param>
        private static string GetCentralServerValue(string value)
        {
            // Only null falls back to "localhost"; an empty string is returned as it is.
            return value ?? "localhost";
        }

        /// <summary>
        /// The method for creating a Log lifetime dictionary 
        /// </summary>
        /// <returns>Log lifetime dictionary</returns>
        private Dictionary<int, string> GetLogSizeDictionary()
        {
            // Keys 1 to 4 are the LogSize values stored as integers by SaveAll; each maps to the
            // localized label for 3, 6, 9 or 12 months.
            var semaphore = new Dictionary<int, string> {
            { 1, Lang.Raw("IDS_LOG_LIFETIME_3MONTH") },
            { 2, Lang.Raw("IDS_LOG_LIFETIME_6MONTH") },
            { 3, Lang.Raw("IDS_LOG_LIFETIME_9MONTH") },
            { 4, Lang.Raw("IDS_LOG_LIFETIME_12MONTH") }
             };
            return semaphore;
        }
        #endregion
    }
}
