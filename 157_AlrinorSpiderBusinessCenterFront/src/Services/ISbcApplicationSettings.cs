/*
 * Declares settings shared by the whole application, with the calls that fill them. There are two
 * Initialize overloads, one taking a login result and one taking the admin service and the service
 * provider, theme and custom menu setters that read from the admin service, and UpdateClmStatus
 * for the licence state. Most values have public setters, so any holder of the interface can
 * change them for every user.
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
	/// <summary>
	/// The application-wide settings that SbcApplicationSettings reads from the configuration and the Spider server.
	/// </summary>
	public interface ISbcApplicationSettings
	{
		/// <summary>
		/// Get-only, like IsCookiePolicyEnabled and IsClmValid, so only the implementation decides
		/// these values.
		/// </summary>
		bool ConfigurationFailed { get; }

		/// <summary>
		/// Keyed by theme Guid, with one long per theme.
		/// </summary>
		IDictionary<Guid, long> ThemeTimestamps { get; }

		string DefaultLanguage { get; set; }

		ISet<string> InstalledLanguages { get; set; }

		string OsmTileServerUrl { get; set; }

		string OsmTileServerUsername { get; set; }

		string OsmTileServerPassword { get; set; }

		bool IsProfilingEnabled { get; set; }

		bool IsCookiePolicyEnabled { get; }

		bool IsMonitoringEnabled { get; set; }

		int ConnectedTopRoverTypesCount { get; set; }

		int EvolutionOfRegistrationsPerMonths { get; set; }

		int KpiChurnRatePerMonths { get; set; }

		int KpiRetentionRatePerMonths { get; set; }

		int KpiNoOfNewCustomersMonths { get; set; }

		int MostlySubscribedArticlesCount { get; set; }

		/// <summary>
		/// Nullable, so it can be unset, while IsClmValid only gives a bool.
		/// </summary>
		SbcClmLicenseStatus? ClmLicenseStatus { get; set; }

		int SubscriptionsExpireInDaysFromToday { get; set; }

		int SubscriptionsRenewalInDaysFromToday { get; set; }

		long MapOriginLastUpdate { get; set; }

		string DefaultTheme { get; set; }

		string DefaultThemePublicBodyClass { get; set; }

		string DefaultThemeUserPortalBodyClass { get; set; }

		bool EnableCustomerSubscriptionRenewal { get; set; }

		bool ShouldShowShop { get; set; }

		bool DisableUserLogin { get; set; }

		bool DisableUserSignUp { get; set; }

		string SbcVersion { get; set; }

		SatelliteMapAvailabilityFlags SatelliteMapAvailability { get; set; }

		bool IsClmValid { get; }

		bool DisableSiteMapOnLoginPage { get; set; }

		string CustomServerAddress { get; set; }

		string WmsMapLayer { get; set; }

		string MapAttribution { get; set; }

		string MapAttributionLink { get; set; }

		string MapProviderUsername { get; set; }

		string MapProviderPassword { get; set; }

		bool IsSmartNetLicense { get; set; }

		string XposConnectionId { get; set; }

		string[] XposUrlsCached { get; set; }

		string CentralServerIanaTimeZoneName { get; set; }

		string AgencyName { get; set; }

		bool DisableContactForm { get; set; }

		bool IsLoggingServerConfigured { get; set; }

		bool IsXposConfigured { get; set; }

		/// <summary>
		/// Takes the page model ClmInfoVM, not ClmInfo itself.
		/// </summary>
		void UpdateClmStatus(ClmInfoVM allClmInfo);

		/// <summary>
		/// Reports four flags through out parameters; SetXposVisibility takes the same four in the
		/// same order, each nullable.
		/// </summary>
		void GetXposVisibility(out bool showRinexRequest, out bool showComputeCoord, out bool showTransService, out bool showVRinexService);

		void SetXposVisibility(bool? showRinexRequest, bool? showComputeCoord, bool? showTransService, bool? showVRinexService);

		/// <summary>
		/// The public menu takes no privilege, while the private menu is chosen by the caller's
		/// UserPrivileges.
		/// </summary>
		IEnumerable<CustomMenuDetailViewModel> GetPublicCustomMenu();

		IEnumerable<CustomMenuDetailViewModel> GetPrivateCustomMenu(UserPrivileges privilege);

		void SetCustomMenus(IUAMAdminServiceContract apiRepository);

		void Initialize(UserLoginResultOK loginResult);

		/// <summary>
		/// One overload takes a Theme directly; the other reads it through the admin service for a
		/// distribution channel id that may be null.
		/// </summary>
		void SetDefaultThemeClasses(Theme theme);

		void SetDefaultThemeClasses(IUAMAdminServiceContract apiRepository, int? distributionChannelId);

		/// <summary>
		/// Takes the admin service and the service provider instead of a login result.
		/// </summary>
		void Initialize(IUAMAdminServiceContract apiRepository, IServiceProvider serviceProvider);
	}
}
