/*
 * Declares the signed-in user's state: ids, names, privileges, tokens, product flags, UI settings
 * and messages. Initialize fills it from either of two login result types, Clear empties it, and
 * IsInitialized and CanSeeSitesOnLiveView are get-only. Several property names, such as
 * UserPrivileges, SessionToken, CurrentUserId and GuiTestsToDelete, match SessionKeys fields,
 * whose values are those same names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using HasSubscriptionStatus = Alrinor.Spider.BusinessCenter.WCFInterfaces.HasSubscriptionStatus;
using UserPrivileges = Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
	/// <summary>
	/// The signed-in user's state that SbcSession keeps in the HTTP session.
	/// </summary>
	public interface ISbcSession
	{
		UserPrivileges UserPrivileges { get; set; }

		string SessionToken { get; set; }

		int CurrentUserId { get; set; }

		int CurrentCredentialId { get; set; }

		/// <summary>
		/// The channel and dealer ids are nullable, so a user may have neither.
		/// </summary>
		int? DistributionChannelId { get; set; }

		string DistributionChannelName { get; set; }

		int? DealerId { get; set; }

		string DealerName { get; set; }

		string RedirectTo { get; set; }

		bool ShowPasswordOnCredentialsPage { get; set; }

		byte[] UserPicture { get; set; }

		int? ProductToEdit { get; set; }

		/// <summary>
		/// The site, network processing and rover product flags are bool? and so also have an unset
		/// state; the Xpos product flags use HasSubscriptionStatus instead.
		/// </summary>
		bool? HasSiteStatusProduct { get; set; }

		bool? HasNetworkProcessingStatusProduct { get; set; }

		bool? HasRoverStatusProduct { get; set; }

		HasSubscriptionStatus HasXposVRinexProduct { get; set; }

		HasSubscriptionStatus HasXposRinexDataProduct { get; set; }

		HasSubscriptionStatus HasXposRinexDataBasicProduct { get; set; }

		HasSubscriptionStatus HasXposCCKinematicProduct { get; set; }

		HasSubscriptionStatus HasXposCCStaticProduct { get; set; }

		HasSubscriptionStatus HasXposCTransformProduct { get; set; }

		string ConfirmationMessage { get; set; }

		List<int> GuiTestsToDelete { get; set; }

		bool CanSeeSitesOnLiveView { get; }

		string UserName { get; set; }

		XposUISettings XposUISettings { get; set; }

		string ActiveThemeId { get; set; }

		string CaptchaText { get; set; }

		bool IsFromWizardLogin { get; set; }

		BasemapStyle BasemapStyle { get; set; }

		bool? XposResultsHasAnyResultsNoXposEnabled { get; set; }

		bool HasAnyArticlesInTheShop { get; set; }

		string CurrentLanguage { get; set; }

		string XposApiToken { get; set; }

		string WarningMessage { get; set; }

		bool IsInitialized { get; }

		/// <summary>
		/// One overload for each login result type.
		/// </summary>
		void Initialize(SbcLoginResult loginResult);

		void Initialize(UserLoginResultOK loginResult);

		void Clear();
	}
}
