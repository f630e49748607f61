/*
 * Base for the site's MVC controllers: it resolves per-request services (admin API contract,
 * localizer, session, application settings) from the request's service provider and exposes
 * session values as properties. Helpers build id-to-name dictionaries for channel, dealer and
 * theme choices, scoped by the user's privilege level, and map privileges to an area name. The API
 * contract is cached per controller and released in Dispose.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Antiforgery;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using NLog;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Controllers
{
	public abstract class SbcControllerBase : Controller
	{
		public const int NoneDealerCode = 0;

		private IUAMAdminServiceContract _apiRepository;

		/// <summary>
		/// Resolved on first read and then cached; the setter only works while nothing is cached,
		/// so an injected instance must be assigned before any read, otherwise it throws.
		/// </summary>
		internal IUAMAdminServiceContract ApiRepository
		{
			get => _apiRepository ?? (_apiRepository = HttpContext.RequestServices.GetRequiredService<IUAMAdminServiceContract>());
			set
			{
				if (_apiRepository != null) 
					throw new InvalidOperationException("apiRepository already set!");
				_apiRepository = value;
			}
		}
        
		public string CurrentLanguage
		{
			// Lowercases the request culture name, e.g. "de-CH" becomes "de-ch"; fails with a null
			// reference if no request culture feature is present.
			get { return HttpContext.Features.Get<IRequestCultureFeature>().RequestCulture.Culture.Name.ToLowerInvariant(); }
		}

		public IStringLocalizer Lang
		{
			get { return HttpContext.RequestServices.GetRequiredService<IStringLocalizer>(); }
		}

		public ISbcSession Session
		{
			get { return HttpContext.RequestServices.GetRequiredService<ISbcSession>(); }
		}

		public ISbcApplicationSettings Application
		{
			get { return HttpContext.RequestServices.GetRequiredService<ISbcApplicationSettings>(); }
		}

		protected internal string SessionToken
		{
			get { return Session.SessionToken; }
		}

		protected internal int CurrentUserId
		{
			get { return Session.CurrentUserId; }
		}
		
		protected internal int? DistributionChannelId
		{
			get { return Session.DistributionChannelId; }
		}

		protected internal int? DealerId
		{
			get { return Session.DealerId; }
		}

		/// <summary>
		/// Opens the protected base validation to internal callers; its bool result is dropped, so
		/// callers read ModelState instead.
		/// </summary>
		internal void TryValidateModel(object model)
		{
			base.TryValidateModel(model);
		}

		/// <summary>
		/// Global-level users get all channels from the API, while others get only their session
		/// channel. Either way the NoneDealerCode entry is relabelled with directLabel, e.g. {0:
		/// "X", 5: "Y"} with "Direct" gives {0: "Direct", 5: "Y"}.
		/// </summary>
		protected IDictionary<int, string> GetDistributionChannelsDictionary(string directLabel, bool directFirst = false)
		{
			IDictionary<int, string> distributionChannels;

			var privileges = Session.UserPrivileges.ToCoreModel();

			if (privileges.IsGlobalLevel())
			{
				var dcs = ApiRepository.GetDistributionChannels(new WcfQueryDetails
				{
					SkipSize = 0,
					PageSize = int.MaxValue,
					OrderAscending = true,
					OrderBy = "NameDirectFrist"
				}, SessionToken);

				distributionChannels = dcs?.ToDictionary(x => x.Id, x => x.Name);

				if (distributionChannels == null)
				{
					return new Dictionary<int, string>();
				}
			}
			else
			{
				// Non-global users must have a session channel id; without one this throws.
				if (!DistributionChannelId.HasValue)
				{
					throw new InvalidOperationException("Assertion failed: if not Global Level => DC for a user expected");
				}

				distributionChannels = new Dictionary<int, string>
                {{DistributionChannelId.Value, Session.DistributionChannelName}};
			}

			if (distributionChannels.ContainsKey(NoneDealerCode))
				distributionChannels[NoneDealerCode] = directLabel;

			return distributionChannels;
		}

		/// <summary>
		/// Global and channel-level users get a none entry at key 0 plus the API dealers; others
		/// get only their own dealer, keyed 0 when there is no session dealer id.
		/// </summary>
		protected Dictionary<int, string> GetDealersDictionary(int? dcId = null)
		{
			var dealers = new Dictionary<int, string>();

			var privileges = Session.UserPrivileges.ToCoreModel();

			if (privileges.IsGlobalLevel() || privileges.IsDistributionChannelLevel())
			{
				dealers.Add(0, Lang.Raw("IDS_DEALER_NONE"));
				// Global users filter by dcId only when it is 0 or more, so null or -1 pass null;
				// channel-level users always use their session channel.
				var query = privileges.IsGlobalLevel() ? (dcId >= 0 ? dcId : null) : DistributionChannelId;
				var dealersDict = ApiRepository.GetDealersDictionary(query, SessionToken);
				foreach (var item in dealersDict)
				{
					dealers.Add(item.Key, item.Value);
				}
			}
			else
			{
				dealers.Add(DealerId ?? 0, Session.DealerName);
			}

			return dealers;
		}

		/// <summary>
		/// Builds at most two entries: the default theme and the customised theme. Without dcId the
		/// Alrinor flag selects the default; with dcId the channel flag does.
		/// </summary>
		protected Dictionary<string, string> GetThemesDictionary(List<ThemeModel> themes, int? dcId = null)
		{
			var dict = new Dictionary<string, string>();

			var emptyGuid = Guid.Empty.ToString();

			string alrinorDefaultThemeId;
			string dcDefaultThemeId;
			// In both branches the ?? fallback keeps the customised entry present even with an
			// empty theme list.
			if (!dcId.HasValue)
			{
				alrinorDefaultThemeId = themes.FirstOrDefault(x => x.IsAlrinorSBCDefaultTheme)?.ThemeId;
				dcDefaultThemeId = themes.FirstOrDefault(x => !x.IsAlrinorSBCDefaultTheme)?.ThemeId ?? emptyGuid;
			}
			else
			{
				alrinorDefaultThemeId = themes.FirstOrDefault(x => x.IsDistributionChannelDefaultTheme)?.ThemeId;
				dcDefaultThemeId = themes.FirstOrDefault(x => !x.IsDistributionChannelDefaultTheme)?.ThemeId ?? emptyGuid;
			}

			// If no theme is flagged, there is no default entry; e.g. A flagged and B not gives
			// {A: default, B: customised}.
			if (alrinorDefaultThemeId != null)
			{
				dict.Add(alrinorDefaultThemeId, Lang.Raw("IDS_CONFIGURATION_VIEW_DEFAULT_THEME_LABEL"));
			}

			dict.Add(dcDefaultThemeId, Lang.Raw("IDS_CONFIGURATION_VIEW_CUSTOMIZED_THEME_LABEL"));

			return dict;
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the API contract only if it was resolved and is IDisposable; its exceptions
			// are swallowed so that base disposal still runs.
			if (disposing)
			{
				try
				{
					(_apiRepository as IDisposable)?.Dispose();
				}
				catch
				{
				}
			}
			base.Dispose(disposing);
		}

		protected string GetAreaName()
		{
			switch (Session.UserPrivileges)
			{
				case UserPrivileges.Operator:
				case UserPrivileges.DealerSupport:
				case UserPrivileges.MasterAdmin:
				case UserPrivileges.SupportViewer:
				case UserPrivileges.DistributionChannelSupport:
				case UserPrivileges.DistributionChannelAdministrator:
				case UserPrivileges.DealerAdministrator:
					return "Admin";
				default:
					return "User";
			}
		}

		/// <summary>
		/// Returns true only when all three values are non-empty; a null config fails the first
		/// check via ?. and short-circuits, so the later direct accesses never see null.
		/// </summary>
		protected bool IsSsoConfigured(SsoConfiguration ssoConfig)
		{
			return !string.IsNullOrEmpty(ssoConfig?.AuthorityUrl) && !string.IsNullOrEmpty(ssoConfig.ClientId)
				   && !string.IsNullOrEmpty(ssoConfig.ClientSecret);
		}

		/// <summary>
		/// Null or empty bytes give an empty string; otherwise the WKB is parsed to a geometry and
		/// written as indented, camelCase GeoJSON, and reader exceptions propagate uncaught.
		/// </summary>
		internal static string GetGeoJsonFromWkbGeography(byte[] geography)
		{
			if (geography == null || geography.Length == 0)
			{
				return string.Empty;
			}

			var reader = new WKBReader();

			var geometry = reader.Read(geography);

			var writer = new GeoJsonWriter
			{
				SerializerSettings = new JsonSerializerSettings
				{
					Formatting = Formatting.Indented,
					ContractResolver = new CamelCasePropertyNamesContractResolver()
				}
			};

			var geoJson = writer.Write(geometry);

			return geoJson;
		}
	}
}
