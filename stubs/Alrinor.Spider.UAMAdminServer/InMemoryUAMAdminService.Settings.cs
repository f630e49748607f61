// Stands in for the Spider server's UAM admin service: system settings, documents and single
// sign-on, in the same in-memory store (see InMemoryUAMAdminService.cs). The web API feature needs
// a licence, which this stand-in never grants; no mail server is reached.
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private SsoConfiguration _sso;
		private readonly Dictionary<DocumentContentType, Document> _documents = new Dictionary<DocumentContentType, Document>();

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

		/// <summary>
		/// A copy is stored, as over WCF: the settings page clears the secret of its own after the save.
		/// </summary>
		public void UpdateSsoConfiguration(SsoConfiguration ssoConfiguration, int createdByUserId)
		{
			lock (_lock) _sso = Copy(ssoConfiguration);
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
		/// The documents that the settings page uploads (terms of use, privacy notice): one of each
		/// type, handed out as a copy.
		/// </summary>
		public Document GetDocumentByDocumentType(DocumentContentType documentType)
		{
			lock (_lock) return _documents.TryGetValue(documentType, out var document) ? Copy(document) : null;
		}

		public void AddDocument(string sessionToken, Document document)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (_documents.ContainsKey(document.DocumentType))
					throw new Alrinor.Spider.BusinessCenter.Core.SbcFaultException("A document of this type is stored already", "DocumentAlreadyExists");
				document.Id = _documents.Count == 0 ? 1 : _documents.Values.Max(x => x.Id) + 1;
				_documents[document.DocumentType] = document;
			}
		}

		public void UpdateDocument(string sessionToken, Document document)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (!_documents.TryGetValue(document.DocumentType, out var stored)) throw new KeyNotFoundException("No document of type " + document.DocumentType);
				document.Id = stored.Id;
				_documents[document.DocumentType] = document;
			}
		}

		public void DeleteDocumentByDocumentType(string sessionToken, DocumentContentType documentType)
		{
			SessionUser(sessionToken);
			lock (_lock) _documents.Remove(documentType);
		}

		/// <summary>
		/// The store keeps one subscription per user and package, so none is inconsistent.
		/// </summary>
		public int GetSubscriptionsInconsistencyRecords(string sessionToken)
		{
			SessionUser(sessionToken);
			return 0;
		}

		public void SendTestEmail(string sessionToken)
		{
			SessionUser(sessionToken);
			throw new InvalidOperationException("No mail server is reached by the in-memory server stand-in");
		}
	}
}
