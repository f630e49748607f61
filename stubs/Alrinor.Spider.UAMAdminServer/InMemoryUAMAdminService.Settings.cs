// Stands in for the Spider server's UAM admin service: system settings and single sign-on, in the
// same in-memory store (see InMemoryUAMAdminService.cs). The web API feature needs a licence,
// which this stand-in never grants; no mail server is reached.
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private SsoConfiguration _sso;

		public void UpdateConfiguration(IList<ConfigurationEntity> configuration, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
				foreach (var entry in configuration)
					Configurations[entry.Key] = entry.Value;
		}

		/// <summary>
		/// Switching the feature off always succeeds; switching it on needs a licence check, which fails.
		/// </summary>
		public bool UpdateFrontendApiFeature(bool isRequired, bool fromResolve, string sessionToken)
		{
			SessionUser(sessionToken);
			return !isRequired;
		}

		public SsoConfiguration GetSsoConfiguration()
		{
			lock (_lock) return _sso == null ? null : new SsoConfiguration
			{
				AuthorityUrl = _sso.AuthorityUrl, ClientId = _sso.ClientId, ClientSecret = _sso.ClientSecret, SsoLoginBtnOverrideValue = _sso.SsoLoginBtnOverrideValue, SyncInterval = _sso.SyncInterval
			};
		}

		public void UpdateSsoConfiguration(SsoConfiguration ssoConfiguration, int createdByUserId)
		{
			lock (_lock) _sso = ssoConfiguration;
		}

		public IList<string> GetAllOperatorEmails(string sessionToken) => GetAllOperatorEmailAddress(sessionToken);

		public (string, string) GetXposPublicAndPrivateAutoconfigHostname(string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
				return (Configurations.TryGetValue("XposPublicServerUrl", out var publicUrl) ? publicUrl : null,
					Configurations.TryGetValue("XposPrivateServerUrl", out var privateUrl) ? privateUrl : null);
		}

		/// <summary>
		/// The store that stands in for the statistics database answers whenever the server does.
		/// </summary>
		public bool CheckBackendApi(string sessionToken)
		{
			SessionUser(sessionToken);
			return true;
		}

		/// <summary>
		/// No document (terms of use, privacy notice) is stored (the settings page uploads none): none
		/// is found, and deleting one leaves none.
		/// </summary>
		public Document GetDocumentByDocumentType(DocumentContentType documentType) => null;

		public void DeleteDocumentByDocumentType(string sessionToken, DocumentContentType documentType) => SessionUser(sessionToken);

		/// <summary>
		/// The store keeps one subscription per user and package, so none is inconsistent.
		/// </summary>
		public int GetSubscriptionsInconsistencyRecords(string sessionToken)
		{
			SessionUser(sessionToken);
			return 0;
		}

		/// <summary>
		/// No activation token is issued (sign-up is not answered), so none is correct.
		/// </summary>
		public Tuple<bool, string> ActivateUser(string activationToken) => Tuple.Create(false, (string)null);

		public void SendTestEmail(string sessionToken)
		{
			SessionUser(sessionToken);
			throw new InvalidOperationException("No mail server is reached by the in-memory server stand-in");
		}
	}
}
