/*
 * Holds application-wide settings for the frontend, filled in two stages. The constructor reads
 * the "SBC" section of IConfiguration for dashboard counts, the tile server and a few switches.
 * Initialize(apiRepository, serviceProvider) then pulls the theme, custom menus, configuration
 * entries, central-server data, XPOS flags, SSO options and languages from the service contract
 * under a lock, and clears ConfigurationFailed only when every step succeeds. Other methods update
 * license state after login or a license refresh, switch theme body classes, and report XPOS page
 * visibility by combining stored per-page flags with IsXposConfigured. Custom menus are kept as
 * one public list plus a dictionary keyed by user privilege, both rebuilt by SetCustomMenus.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using Castle.Core.Internal;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authentication.OpenIdConnect;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Linq;
using ClaimTypes = System.IdentityModel.Claims.ClaimTypes;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
    internal class SbcApplicationSettings : ISbcApplicationSettings
    {
        /// <summary>
        /// Used only in Initialize's catch block to record a startup failure before rethrowing.
        /// </summary>
        private readonly ILogger<SbcApplicationSettings> _log;
        private readonly IHostingEnvironment _hostingEnvironment;
        /// <summary>
        /// Raw per-page flags written by SetXposVisibility; callers read them through
        /// GetXposVisibility, which also requires IsXposConfigured.
        /// </summary>
        private bool _showRinexRequest;
        private bool _showComputeCoord;
        private bool _showTransService;
        private bool _showVRinexService;

        /// <summary>
        /// A concurrent dictionary lets GetPrivateCustomMenu read while SetCustomMenus overwrites
        /// entries; each successful SetCustomMenus call rewrites the entry for every privilege it
        /// maps, and nothing ever removes one.
        /// </summary>
        private readonly ConcurrentDictionary<UserPrivileges, IEnumerable<CustomMenuDetailViewModel>> _privateCustomMenu =
            new ConcurrentDictionary<UserPrivileges, IEnumerable<CustomMenuDetailViewModel>>();

        /// <summary>
        /// Serializes only the Initialize(apiRepository, serviceProvider) method; the other setters
        /// take no lock.
        /// </summary>
        private readonly object _initalizeLock = new object();

        /// <summary>
        /// Null until SetCustomMenus gets a non-null result; GetPublicCustomMenu returns it
        /// unchanged, so callers must handle null.
        /// </summary>
        private IEnumerable<CustomMenuDetailViewModel> _publicCustomMenu;

        /// <summary>
        /// ConfigurationFailed starts true and "en" is the only language, so until Initialize
        /// succeeds the application reports a failed configuration and has a usable language
        /// default.
        /// </summary>
        public SbcApplicationSettings(ILogger<SbcApplicationSettings> log, IConfiguration configuration, IHostingEnvironment hostingEnvironment)
        {
            this._log = log;
            this._hostingEnvironment = hostingEnvironment;
            this.ConfigurationFailed = true;
            this.DefaultLanguage = "en";
            this.InstalledLanguages = new HashSet<string>() { "en" };
            this.InitializeGlobalSettings(configuration);
        }

        public bool ConfigurationFailed { get; private set; }

        public IDictionary<Guid, long> ThemeTimestamps { get; private set; }

        public string DefaultLanguage { get; set; }

        public ISet<string> InstalledLanguages { get; set; }

        public string OsmTileServerUrl { get; set; }

        public string OsmTileServerUsername { get; set; }

        public string OsmTileServerPassword { get; set; }

        public bool IsProfilingEnabled { get; set; }

        public bool IsCookiePolicyEnabled { get; private set; }

        public bool IsMonitoringEnabled { get; set; }

        public int ConnectedTopRoverTypesCount { get; set; }

        public int EvolutionOfRegistrationsPerMonths { get; set; }

        public int KpiChurnRatePerMonths { get; set; }

        public int KpiRetentionRatePerMonths { get; set; }

        public int KpiNoOfNewCustomersMonths { get; set; }

        public int MostlySubscribedArticlesCount { get; set; }

        public SbcClmLicenseStatus? ClmLicenseStatus { get; set; }

        public int SubscriptionsExpireInDaysFromToday { get; set; }

        public int SubscriptionsRenewalInDaysFromToday { get; set; }

        public long MapOriginLastUpdate { get; set; }

        public string DefaultTheme { get; set; }

        public string DefaultThemePublicBodyClass { get; set; }

        public string DefaultThemeUserPortalBodyClass { get; set; }

        public bool EnableCustomerSubscriptionRenewal { get; set; }

        public bool ShouldShowShop { get; set; }

        public bool DisableUserLogin { get; set; }

        public bool DisableUserSignUp { get; set; }

        public string SbcVersion { get; set; }

        public SatelliteMapAvailabilityFlags SatelliteMapAvailability { get; set; }

        /// <summary>
        /// A missing status counts as valid. For example, before any login result or
        /// UpdateClmStatus call the status is null and this returns true; once a status is set,
        /// only Active passes.
        /// </summary>
        public bool IsClmValid => !this.ClmLicenseStatus.HasValue || this.ClmLicenseStatus == SbcClmLicenseStatus.Active;

        public bool DisableSiteMapOnLoginPage { get; set; }

        public string CustomServerAddress { get; set; }

        public string WmsMapLayer { get; set; }

        public string MapAttribution { get; set; }

        public string MapAttributionLink { get; set; }

        public string MapProviderUsername { get; set; }

        public string MapProviderPassword { get; set; }

        public bool IsSmartNetLicense { get; set; }

        public string XposConnectionId { get; set; }

        public string[] XposUrlsCached { get; set; }

        public string CentralServerIanaTimeZoneName { get; set; }

        public string AgencyName { get; set; }

        public bool DisableContactForm { get; set; }

        public bool IsLoggingServerConfigured { get; set; }

        public bool IsXposConfigured { get; set; }

        /// <summary>
        /// IsSmartNetLicense is recomputed from the new status. For example, a SmartNetPlus license
        /// whose status is not Active gives IsClmValid false and so IsSmartNetLicense false.
        /// </summary>
        public void UpdateClmStatus(ClmInfoVM allClmInfo)
        {
            this.ClmLicenseStatus = allClmInfo.LicenseStatus;
            this.IsSmartNetLicense = this.IsClmValid &&
                (allClmInfo.LicenseType == ClmLicenseType.SmartNet || allClmInfo.LicenseType == ClmLicenseType.SmartNetPlus);
        }

        /// <summary>
        /// Keys are lowered with ToLowerInvariant, so they match regardless of case, and unknown
        /// keys are ignored. An integer that does not parse leaves its property at its previous
        /// value, which is 0 on first run. An unparsable boolean sets its property to false.
        /// </summary>
        private void InitializeGlobalSettings(IConfiguration configuration)
        {
            var sbcSettings = configuration.GetSection("SBC");
            foreach (var subSection in sbcSettings.GetChildren())
            {
                switch (subSection.Key.ToLowerInvariant())
                {
                    case "evolutionofregistrationspermonths":
                        // Invariant culture with NumberStyles.Integer accepts an optional sign and
                        // surrounding whitespace but no thousands separators, so "1,000" fails and
                        // the value stays unchanged.
                        if (int.TryParse(subSection.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var evolutionOfRegistrationsPerMonths))
                        {
                            this.EvolutionOfRegistrationsPerMonths = evolutionOfRegistrationsPerMonths;
                        }

                        break;
                    case "connectedtoprovertypescount":
                        if (int.TryParse(subSection.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var connectedTopRoverTypesCount))
                        {
                            this.ConnectedTopRoverTypesCount = connectedTopRoverTypesCount;
                        }

                        break;
                    case "mostlysubscribedarticlescount":
                        if (int.TryParse(subSection.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var mostlySubscribedArticlesCount))
                        {
                            this.MostlySubscribedArticlesCount = mostlySubscribedArticlesCount;
                        }

                        break;
                    case "subscriptionsexpireindaysfromtoday":
                        if (int.TryParse(subSection.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var subscriptionsExpireInDaysFromToday))
                        {
                            this.SubscriptionsExpireInDaysFromToday = subscriptionsExpireInDaysFromToday;
                        }

                        break;
                    case "subscriptionsrenewalindaysfromtoday":
                        if (int.TryParse(subSection.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var subscriptionsRenewalInDaysFromToday))
                        {
                            this.SubscriptionsRenewalInDaysFromToday = subscriptionsRenewalInDaysFromToday;
                        }

                        break;
                    case "kpichurnratepermonths":
                        if (int.TryParse(subSection.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var kpiChurnRatePerMonths))
                        {
                            this.KpiChurnRatePerMonths = kpiChurnRatePerMonths;
                        }

                        break;
                    case "kpiretentionratepermonths":
                        if (int.TryParse(subSection.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var kpiRetentionRatePerMonths))
                        {
                            this.KpiRetentionRatePerMonths = kpiRetentionRatePerMonths;
                        }

                        break;
                    case "kpinoofnewcustomersmonths":
                        if (int.TryParse(subSection.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var kpiNoOfNewCustomersMonths))
                        {
                            this.KpiNoOfNewCustomersMonths = kpiNoOfNewCustomersMonths;
                        }

                        break;
                    case "tileserver":
                        this.OsmTileServerUrl = subSection.Value;
                        break;
                    case "tileservercredentials":
                        // The value is expected as "name:secret" split on ':'. Only the first two
                        // parts are used, so "a:b:c" gives username "a" and password "b". A value
                        // with no colon, or a null value, leaves both properties unset.
                        var tileServerCredentials = subSection.Value?.Split(':');
                        if (tileServerCredentials?.Length > 1)
                        {
                            this.OsmTileServerUsername = tileServerCredentials[0];
                            this.OsmTileServerPassword = tileServerCredentials[1];
                        }

                        break;

                    case "profilerenabled":
                        // Missing, unparsable or "false" values all end up false; bool.TryParse
                        // ignores case, so "TRUE" enables profiling.
                        this.IsProfilingEnabled = bool.TryParse(subSection.Value, out var profilerEnabled) && profilerEnabled;
                        break;

                    case "cookiepolicyenabled":
                        this.IsCookiePolicyEnabled = bool.TryParse(subSection.Value, out var cookiePolicyEnabled) && cookiePolicyEnabled;
                        break;

                    case "monitoringenabled":
                        this.IsMonitoringEnabled = bool.TryParse(subSection.Value, out var monitoringEnabled) && monitoringEnabled;
                        break;
                }
            }
        }

        /// <summary>
        /// Each page is visible only when its own flag is set and XPOS is configured. For example,
        /// a true RINEX flag with IsXposConfigured false still yields false.
        /// </summary>
        public void GetXposVisibility(out bool showRinexRequest, out bool showComputeCoord, out bool showTransService, out bool showVRinexService)
        {
            showRinexRequest = this._showRinexRequest && this.IsXposConfigured;
            showComputeCoord = this._showComputeCoord && this.IsXposConfigured;
            showTransService = this._showTransService && this.IsXposConfigured;
            showVRinexService = this._showVRinexService && this.IsXposConfigured;
        }

        /// <summary>
        /// Null and false both store false, so a key missing from the configuration hides its page.
        /// </summary>
        public void SetXposVisibility(bool? showRinexRequest, bool? showComputeCoord, bool? showTransService, bool? showVRinexService)
        {
            this._showRinexRequest = showRinexRequest == true;
            this._showComputeCoord = showComputeCoord == true;
            this._showTransService = showTransService == true;
            this._showVRinexService = showVRinexService == true;
        }

        public IEnumerable<CustomMenuDetailViewModel> GetPublicCustomMenu()
        {
            return this._publicCustomMenu;
        }

        /// <summary>
        /// Returns null when no list is stored for the privilege, for example before SetCustomMenus
        /// has run or after it got no data.
        /// </summary>
        public IEnumerable<CustomMenuDetailViewModel> GetPrivateCustomMenu(UserPrivileges privilege)
        {
            if (this._privateCustomMenu.TryGetValue(privilege, out var customMenu))
            {
                return customMenu;
            }

            return null;
        }

        public void SetCustomMenus(IUAMAdminServiceContract apiRepository)
        {
            // Asks for every menu in a single page (PageSize int.MaxValue, no skip) and passes a
            // "Statuses" filter of 1 in ExtraBag. If the call returns null, both the public and
            // private menus keep their previous contents.
            var customMenuDto = apiRepository.GetAllCustomMenus(new WcfQueryDetails { PageSize = int.MaxValue, SkipSize = 0, ExtraBag = new Dictionary<string, object> { { "Statuses", 1 } } });
            if (customMenuDto != null)
            {
                // Menus are sorted by SortId once, before splitting, so every per-privilege list
                // and the public list keep that order.
                var allCustomMenus =
                    customMenuDto.CustomMenuList.OrderBy(x => x.SortId).Select(x => x.ToDetailViewModel()).ToList();
                // MenuPrivileges is a bit mask; a menu joins a privilege's list only when all bits
                // of that enum value are set. For example, a privilege value of 4 against a mask
                // of 6 gives 6 & 4 = 4, so the menu is included.
                foreach (CustomMenuPrivilegesEnum menuPrivilege in Enum.GetValues(typeof(CustomMenuPrivilegesEnum)))
                {
                    // UnAuthenticated is not stored per privilege; it feeds the public list built
                    // below, and None gets no list.
                    if (menuPrivilege == CustomMenuPrivilegesEnum.None || menuPrivilege == CustomMenuPrivilegesEnum.UnAuthenticated)
                    {
                        continue;
                    }

                    // The menu enum value is translated to the UserPrivileges key that
                    // GetPrivateCustomMenu is later called with.
                    var userPrivilege = menuPrivilege.GetUserPrivilegesValue();
                    this._privateCustomMenu[userPrivilege] = allCustomMenus
                        .Where(x => (x.MenuPrivileges & (int)menuPrivilege) == (int)menuPrivilege).ToList();
                }

                this._publicCustomMenu = allCustomMenus.Where(x => (x.MenuPrivileges & (int)CustomMenuPrivilegesEnum.UnAuthenticated) == (int)CustomMenuPrivilegesEnum.UnAuthenticated).ToList();
            }
        }

        /// <summary>
        /// Copies values straight from the login result; unlike UpdateClmStatus, it takes
        /// IsSmartNetLicense as reported rather than deriving it from the license status and type.
        /// </summary>
        public void Initialize(UserLoginResultOK loginResult)
        {
            this.XposConnectionId = loginResult.XposConnectionId;
            this.ClmLicenseStatus = loginResult.ClmLicenseStatus;
            this.IsSmartNetLicense = loginResult.IsSmartNetLicenseAvailable;
        }

        /// <summary>
        /// ThemesUtility supplies the body CSS classes for the public pages and the user portal
        /// from the given theme.
        /// </summary>
        public void SetDefaultThemeClasses(Theme theme)
        {
            ThemesUtility.GetThemeBodyClasses(theme, out var publicBodyClass, out var userPortalBodyClass);
            this.DefaultThemePublicBodyClass = publicBodyClass;
            this.DefaultThemeUserPortalBodyClass = userPortalBodyClass;
        }

        /// <summary>
        /// Fetches the active theme for a distribution channel and applies only its body classes;
        /// DefaultTheme and theme files are left untouched.
        /// </summary>
        public void SetDefaultThemeClasses(IUAMAdminServiceContract apiRepository, int? distributionChannelId)
        {
            var theme = apiRepository.GetActiveTheme(distributionChannelId);
            this.SetDefaultThemeClasses(theme);
        }

        /// <summary>
        /// Startup sequence run under the lock. It loads the theme, version and menus, reads the
        /// configuration entries, derives the XPOS state, replaces the SSO options and loads the
        /// languages. Any exception is logged, leaves ConfigurationFailed true and is rethrown.
        /// Properties already assigned before the failure keep their new values.
        /// </summary>
        public void Initialize(IUAMAdminServiceContract apiRepository, IServiceProvider serviceProvider)
        {
            lock (this._initalizeLock)
            {
                try
                {
                    // Replaced with a new empty dictionary on each call, before CreateThemeFiles
                    // is given this instance.
                    this.ThemeTimestamps = new Dictionary<Guid, long>();

                    var theme = apiRepository.GetActiveTheme(null);
                    // With no active theme, DefaultTheme and the body classes keep whatever values
                    // they already had.
                    if (theme != null)
                    {
                        this.DefaultTheme = theme.Id.ToString();
                        ThemesUtility.CreateThemeFiles(theme, this._hostingEnvironment, this);
                        ThemesUtility.GetThemeBodyClasses(theme, out var publicBodyClass, out var userPortalBodyClass);
                        this.DefaultThemePublicBodyClass = publicBodyClass;
                        this.DefaultThemeUserPortalBodyClass = userPortalBodyClass;
                        this.SetDefaultThemeClasses(theme);
                    }

                    // The version comes from the assembly that contains Startup.
                    this.SbcVersion = typeof(Startup).Assembly.GetName().Version.ToString();

                    this.SetCustomMenus(apiRepository);

                    // A null configuration becomes an empty array, so the loop does nothing and
                    // every XPOS page flag ends up false.
                    var configuration = apiRepository.GetConfiguration()?.ToArray() ?? Array.Empty<ConfigurationEntity>();
                    // These nullable locals gather the page flags during the loop and are applied
                    // together afterwards through SetXposVisibility.
                    bool? showRinexRequest = null;
                    bool? showComputeCoord = null;
                    bool? showTransService = null;
                    bool? showVRinexService = null;
                    var isXposAutoconfigEnabled = false;
                    var isXposPublicServerEnabled = false;
                    var isXposPrivateServerEnabled = false;

                    // Fetched before the loop because the ShopOnLoginPage case reads
                    // HasPublishedServicePackagesToShop.
                    var centralServerConfig = apiRepository.GetCentralServerConfig();
                    this.CentralServerIanaTimeZoneName = centralServerConfig.IanaTimeZoneName;

                    foreach (var config in configuration)
                    {
                        // Keys here are matched exactly, with case, unlike the lowered keys in
                        // InitializeGlobalSettings; unmatched keys are skipped.
                        switch (config.Key)
                        {
                            case "DefaultLanguage":
                                this.DefaultLanguage = config.Value;
                                break;
                            case "CustomServerAddress":
                                this.CustomServerAddress = config.Value;
                                break;
                            case "WmsMapLayer":
                                this.WmsMapLayer = config.Value;
                                break;
                            case "MapAttribution":
                                this.MapAttribution = config.Value;
                                break;
                            case "EnableCustomerSubscriptionRenewal":
                                this.EnableCustomerSubscriptionRenewal = bool.TryParse(config.Value, out var result7) && result7;
                                break;
                            case "DisableUserSignUp":
                                this.DisableUserSignUp = bool.TryParse(config.Value, out var result6) && result6;
                                break;
                            case "DisableUserLogin":
                                this.DisableUserLogin = bool.TryParse(config.Value, out var result5) && result5;
                                break;
                            case "ShopOnLoginPage":
                                // The shop is shown only when the flag is true and the central
                                // server has published service packages to sell. Both are read
                                // only here, at start and when settings are saved, so a package
                                // published later shows the shop after the next such save.
                                this.ShouldShowShop = bool.TryParse(config.Value, out var result4) && result4 && centralServerConfig.HasPublishedServicePackagesToShop;
                                break;
                            case "DisableSiteMapOnLoginPage":
                                this.DisableSiteMapOnLoginPage = bool.TryParse(config.Value, out var result3) && result3;
                                break;
                            case "MapSatelliteImagery":
                                // A non-integer value skips to the next entry and leaves
                                // SatelliteMapAvailability unchanged.
                                if (!int.TryParse(config.Value, out var availableMapFlags))
                                {
                                    continue;
                                }

                                // The integer is cast directly to the flags enum, so any
                                // combination of bits is accepted without a range check.
                                this.SatelliteMapAvailability = (SatelliteMapAvailabilityFlags)availableMapFlags;
                                break;
                            case "MapAttributionLink":
                                this.MapAttributionLink = config.Value;
                                break;
                            case "MapProviderUsername":
                                this.MapProviderUsername = config.Value;
                                break;
                            case "MapProviderPassword":
                                this.MapProviderPassword = config.Value;
                                break;
                            case "AgencyName":
                                this.AgencyName = config.Value;
                                break;
                            case "DisplayRinexRequestPage":
                                showRinexRequest = ParseBool(config.Value);
                                break;
                            case "DisplayCoordinateComputationPage":
                                showComputeCoord = ParseBool(config.Value);
                                break;
                            case "DisplayTransformationServicePage":
                                showTransService = ParseBool(config.Value);
                                break;
                            case "DisplayVirtualRinexPage":
                                showVRinexService = ParseBool(config.Value);
                                break;
                            case "DisableContactForm":
                                this.DisableContactForm = bool.TryParse(config.Value, out var disableContactForm) && disableContactForm;
                                break;
                            // This key is read as a boolean, not checked for a non-empty URL as
                            // the two keys below are.
                            case "XposAutoconfigServerUrl":
                                isXposAutoconfigEnabled = bool.TryParse(config.Value, out var value1) && value1;
                                break;
                            case "XposPublicServerUrl":
                                isXposPublicServerEnabled = !string.IsNullOrEmpty(config.Value);
                                break;
                            case "XposPrivateServerUrl":
                                isXposPrivateServerEnabled = !string.IsNullOrEmpty(config.Value);
                                break;
                            case "ReportingUrl":
                                this.IsLoggingServerConfigured = !string.IsNullOrEmpty(config.Value);
                                break;
                        }
                    }

                    // Keys missing from the configuration are still null here and become false.
                    this.SetXposVisibility(showRinexRequest, showComputeCoord, showTransService, showVRinexService);
                    this.XposUrlsCached = apiRepository.GetXposPublicUrls();

                    // XPOS counts as configured when autoconfig is on, or when both public and
                    // private server URLs are set. For example, a public URL alone gives false,
                    // which hides all four XPOS pages.
                    this.IsXposConfigured = isXposAutoconfigEnabled || (isXposPublicServerEnabled && isXposPrivateServerEnabled);

                    // Without a service provider the SSO step is skipped and the current OpenID
                    // Connect options stay in place.
                    if (serviceProvider != null)
                    {
                        var ssoConfig = GetSsoConfig(apiRepository.GetSsoConfiguration());
                        if (ssoConfig != null)
                        {
                            // The options cache holds the built options per scheme. Removing and
                            // re-adding the default OpenID Connect entry makes later requests use
                            // the new settings instead of the cached ones.
                            var optionsCache = serviceProvider.GetRequiredService<IOptionsMonitorCache<OpenIdConnectOptions>>();
                            optionsCache.TryRemove(OpenIdConnectDefaults.AuthenticationScheme);
                            optionsCache.TryAdd(OpenIdConnectDefaults.AuthenticationScheme, ssoConfig);
                            // The cache does not run post-configuration, so the library's
                            // OpenIdConnectPostConfigureOptions is applied by hand to fill in
                            // derived parts such as the metadata handling.
                            var postConfigureOptions = serviceProvider.GetRequiredService<OpenIdConnectPostConfigureOptions>();
                            postConfigureOptions.PostConfigure(OpenIdConnectDefaults.AuthenticationScheme, ssoConfig);
                        }
                    }

                    // The locally installed languages are passed to the service, and the set
                    // becomes what the service returns. A null answer gives an empty set that
                    // replaces the constructor's "en".
                    var installedLanguages = LocalizationHelper.GetInstalledLanguages().ToArray();
                    this.InstalledLanguages = new HashSet<string>(apiRepository.GetAvailableLanguages(installedLanguages) ?? Array.Empty<string>());
                    // Reached only when every earlier step has succeeded.
                    this.ConfigurationFailed = false;
                }
                catch (Exception exc)
                {
                    // Rethrowing lets the caller see the failure, while ConfigurationFailed stays
                    // true for code that checks it later.
                    this._log.LogCritical(exc, "Failed to initialize application state!");
                    this.ConfigurationFailed = true;
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns options only when the authority URL, client ID and secret are all non-null and
        /// non-empty. Otherwise it returns null, and Initialize leaves the cached options
        /// untouched.
        /// </summary>
        private static OpenIdConnectOptions GetSsoConfig(SsoConfiguration configuration)
        {
            if (configuration is { AuthorityUrl: { Length: > 0 }, ClientId: { Length: > 0 }, ClientSecret: { Length: > 0 }})
            {
                // Uses the authorization code flow with its callback at "/SignInCallback" and the
                // "Cookies" sign-in scheme. Tokens are saved, and user info is fetched to add
                // claims, with ClaimTypes.Name as the name claim.
                var options = new OpenIdConnectOptions()
                {
                    Authority = configuration.AuthorityUrl,
                    ClientId = configuration.ClientId,
                    ClientSecret = configuration.ClientSecret,
                    CallbackPath = "/SignInCallback",
                    ResponseType = "code",
                    TokenValidationParameters = new Microsoft.IdentityModel.Tokens.TokenValidationParameters { NameClaimType = ClaimTypes.Name },
                    SignInScheme = "Cookies", 
                    GetClaimsFromUserInfoEndpoint = true,
                    RequireHttpsMetadata = false,
                    SaveTokens = true,
                };
                // Scopes are added to the options' default scope collection rather than replacing
                // it.
                options.Scope.Add("openid");
                options.Scope.Add("offline_access");
                options.Scope.Add("openid profile");
                options.Scope.Add("email");

                return options;
            }

            return null;
        }

        /// <summary>
        /// Null, empty or non-boolean text such as "1" or "yes" gives false; "True" in any letter
        /// case gives true.
        /// </summary>
        internal static bool ParseBool(string input)
        {
            return bool.TryParse(input, out var result) && result;
        }
    }
}
