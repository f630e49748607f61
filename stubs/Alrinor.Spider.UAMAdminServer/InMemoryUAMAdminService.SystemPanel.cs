// Stands in for the Spider server's UAM admin service: the system panel (licence, release date,
// subscription and connection status), the live view's permissions, the Xpos features and the
// connectivity checks, from the same in-memory store (see InMemoryUAMAdminService.cs). No licence
// server is used, so no licence feature (web, live view, Xpos, REST API) is ever granted; no Xpos
// server, mail server, logging server or network server is reached.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Xpos;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private static readonly SubscriptionStatus[] ExpiredOrExceeded =
		{
			SubscriptionStatus.ActiveAndExpired, SubscriptionStatus.Expired, SubscriptionStatus.Exceeded, SubscriptionStatus.ExpiredByCancel, SubscriptionStatus.ExpiredByCron
		};

		/// <summary>
		/// The Xpos pages' settings, in the order of the features' flags (computation, RINEX,
		/// transformation, virtual RINEX).
		/// </summary>
		private static readonly string[] XposFeatureKeys = { "DisplayCoordinateComputationPage", "DisplayRinexRequestPage", "DisplayTransformationServicePage", "DisplayVirtualRinexPage" };

		private static readonly UserPrivileges[] SeeAllRovers = { UserPrivileges.MasterAdmin, UserPrivileges.Operator, UserPrivileges.SupportViewer };

		/// <summary>
		/// No licence server is used (as the sign-in reports): no licence type, no feature checked
		/// out, nothing to refresh.
		/// </summary>
		public ClmInfoVM GetCLMInfo(bool refresh, string sessionToken)
		{
			SessionUser(sessionToken);
			return ClmInfo();
		}

		/// <summary>
		/// The REST API is the licence feature GSPID_WEB.SBC.API, so it is enabled only while the
		/// licence holds that feature.
		/// </summary>
		public bool IsFrontendApiEnabled() => ClmInfo().Features.Any(x => x.Feature == "GSPID_WEB.SBC.API");

		private static ClmInfoVM ClmInfo()
		{
			return new ClmInfoVM
			{
				LicenseStatus = SbcClmLicenseStatus.NotUsed, LicenseStatusIgnoreStartup = SbcClmLicenseStatus.NotUsed, LicenseType = ClmLicenseType.None,
				LicenseStatusLabel = SbcClmLicenseStatus.NotUsed.ToString(), LicenseTypeLabel = ClmLicenseType.None.ToString(),
				ReleaseDate = ReleaseDate().ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), SbcVersion = typeof(InMemoryUAMAdminService).Assembly.GetName().Version.ToString(),
				Features = new List<ClmLicenseFeatureBase>()
			};
		}

		/// <summary>
		/// The day the server (this stand-in) was built.
		/// </summary>
		public DateTime GetReleaseDate(string sessionToken)
		{
			SessionUser(sessionToken);
			return ReleaseDate();
		}

		private static DateTime ReleaseDate() => File.GetLastWriteTimeUtc(typeof(InMemoryUAMAdminService).Assembly.Location).Date;

		/// <summary>
		/// All individual subscriptions, and whether one of them is expired or exceeded.
		/// </summary>
		public SubscriptionStatusInfo GetSystemPanelSubscriptionInfo(string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
				return new SubscriptionStatusInfo
				{
					TotalNumber = _subscriptions.Count,
					ContainsExpiredOrExceeded = _subscriptions.Any(x => ExpiredOrExceeded.Contains(x.Status) || x.ExpiryDate < DateTime.Now)
				};
		}

		/// <summary>
		/// No site of the live view reports its fixing to the store (no network server feeds the
		/// live view), so there are no live view details.
		/// </summary>
		public SystemPanelInfo GetSystemPanelInfo(string sessionToken, bool isSecureConnection) => new SystemPanelInfo
		{
			ClmInfo = GetCLMInfo(false, sessionToken),
			SubscriptionsStatus = new SystemPanelSubscriptionInfo { InconsistentCount = GetSubscriptionsInconsistencyRecords(sessionToken) },
			ExternalConnectionStatus = GetExternalServerConnectionStatus(sessionToken, false)
		};

		/// <summary>
		/// The mail server counts as configured once the settings name one; none is reached, nor an
		/// Xpos server or a network server.
		/// </summary>
		public ExternalSourceConnStatus GetExternalServerConnectionStatus(string sessionToken, bool updateSettings)
		{
			SessionUser(sessionToken);
			lock (_lock)
				return new ExternalSourceConnStatus { ExternalServerConnectionsConfigured = Configurations.TryGetValue("SMTPServer", out var server) && !string.IsNullOrEmpty(server) };
		}

		/// <summary>
		/// An administrator, operator or support viewer sees every channel and every user's rovers;
		/// a distribution channel or dealer administrator the rover status of its channel's or
		/// dealer's users; any other user its own rovers. A rover is named by its user or its NTRIP
		/// user name.
		/// </summary>
		public LiveViewPermissions GetLiveViewPermissions(string sessionToken)
		{
			var user = SessionUser(sessionToken);
			lock (_lock)
			{
				var seen = SeeAllRovers.Contains(user.Privileges) ? _users.Values.ToArray()
					: user.Privileges == UserPrivileges.DistributionChannelAdministrator ? _users.Values.Where(x => x.DistributionChannelId == user.DistributionChannelId).ToArray()
					: user.Privileges == UserPrivileges.DealerAdministrator ? _users.Values.Where(x => x.DealerId == user.DealerId).ToArray()
					: new[] { user };
				return new LiveViewPermissions
				{
					AccessibleChannels = SeeAllRovers.Contains(user.Privileges) ? LiveViewChannels.All : LiveViewChannels.RoverStatus,
					RoverUsernames = seen.Select(x => x.UserName).ToList(),
					RoverCredentialNames = seen.Select(x => x.NtripUserName).Where(x => !string.IsNullOrEmpty(x)).ToList()
				};
			}
		}

		/// <summary>
		/// The live view asks with its service key; the live view licence is never granted.
		/// </summary>
		public bool IsLiveViewLicenseAvailable(string sessionToken) => false;

		/// <summary>
		/// Each Xpos feature needs its licence feature, which is never granted: a feature asked for
		/// stays off, as does one switched off. The QC integration is stored as asked; switching it
		/// on leaves the data availability charts' access unset, else that is stored as asked.
		/// </summary>
		public UpdateXposFeaturesResult UpdateXposFeatures(bool isComputationRequired, bool isRinexRequired, bool isTransformationRequired, bool isVRinexRequired,
			RinexDataAvailabilityChartsAccess rinexDataAvailabilityChartsAccess, bool enableQCIntegration, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				foreach (var key in XposFeatureKeys) Configurations[key] = bool.FalseString;
				Configurations["EnableQCIntegration"] = enableQCIntegration.ToString();
				if (enableQCIntegration) Configurations.Remove("RinexDataAvailabilityChartsAccess");
				else Configurations["RinexDataAvailabilityChartsAccess"] = ((int)rinexDataAvailabilityChartsAccess).ToString(CultureInfo.InvariantCulture);
				return XposFeatures();
			}
		}

		public UpdateXposFeaturesResult DisableXposFeatures(bool disableComputation, bool disableRinex, bool disableTransformation, bool disableVRinex, bool disableQC, string sessionToken) =>
			SwitchOffXposFeatures(new[] { disableComputation, disableRinex, disableTransformation, disableVRinex }, disableQC, sessionToken);

		/// <summary>
		/// A feature that the licence doesn't cover is resolved by switching it off.
		/// </summary>
		public UpdateXposFeaturesResult ResolveXposFeatures(bool resolveComputation, bool resolveRinex, bool resolveTransformation, bool resolveVRinex, bool resolveQC, string sessionToken) =>
			SwitchOffXposFeatures(new[] { resolveComputation, resolveRinex, resolveTransformation, resolveVRinex }, resolveQC, sessionToken);

		private UpdateXposFeaturesResult SwitchOffXposFeatures(bool[] features, bool qc, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				for (var i = 0; i < features.Length; i++)
					if (features[i]) Configurations[XposFeatureKeys[i]] = bool.FalseString;
				if (qc) Configurations["EnableQCIntegration"] = bool.FalseString;
				return XposFeatures();
			}
		}

		private UpdateXposFeaturesResult XposFeatures()
		{
			bool Flag(string key) => Configurations.TryGetValue(key, out var value) && bool.TryParse(value, out var flag) && flag;
			return new UpdateXposFeaturesResult
			{
				ComputationChecked = Flag(XposFeatureKeys[0]), RinexChecked = Flag(XposFeatureKeys[1]), TransformationChecked = Flag(XposFeatureKeys[2]),
				VirtualRinexChecked = Flag(XposFeatureKeys[3]), EnableQCIntegrationChecked = Flag("EnableQCIntegration")
			};
		}

		/// <summary>
		/// No Xpos server is reached, whatever the host name.
		/// </summary>
		public XposConnectivityResult CheckXposConnection(string sessionToken, string hostname)
		{
			SessionUser(sessionToken);
			return new XposConnectivityResult { Status = XposConnectivityResultStatus.FailedWebConnectionNotPossible };
		}

		/// <summary>
		/// No Xpos server computes or serves a request, so the store holds none of the user's.
		/// </summary>
		public XposUserDetails GetXposUserDetails(string sessionToken)
		{
			SessionUser(sessionToken);
			return new XposUserDetails();
		}

		/// <summary>
		/// The network servers that the GNSS Spider products are served from.
		/// </summary>
		public string[] GetNetworkServerHostNames(string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
				return _products.Where(x => x.ProductType == ProductType.Spider && !string.IsNullOrEmpty(x.HostName)).Select(x => x.HostName)
					.Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(x => x, StringComparer.OrdinalIgnoreCase).ToArray();
		}

		/// <summary>
		/// No logging server (with its reporting API) is reached.
		/// </summary>
		public bool CheckReportingApi(string reportingApi, string sessionToken)
		{
			SessionUser(sessionToken);
			return false;
		}

		/// <summary>
		/// The store answers each operation within its call, so none runs in the background to be
		/// cancelled.
		/// </summary>
		public bool CancelBackgroundOperations(string sessionToken, Guid[] operationIds)
		{
			SessionUser(sessionToken);
			return false;
		}
	}
}
