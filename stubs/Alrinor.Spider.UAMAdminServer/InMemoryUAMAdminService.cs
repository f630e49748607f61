// Stands in for the Spider server's UAM admin service (the server behind IUAMAdminServiceContract,
// which commands the GNSS reference network and is not rebuilt). It answers the operations below
// from an in-memory store, so that what one call changes the next one reads; any other operation
// of the contract throws NotSupportedException. It runs in-process only: no net.tcp host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private const int MaxLoginRetries = 3;
		private static readonly TimeSpan LockTime = TimeSpan.FromMinutes(30);

		private readonly object _lock = new object();
		private readonly Dictionary<int, WcfUser> _users = new Dictionary<int, WcfUser>();
		private readonly Dictionary<int, int> _failedLogins = new Dictionary<int, int>();
		private readonly Dictionary<string, int> _sessions = new Dictionary<string, int>();
		private readonly List<UserContactFormEntry> _contactFormEntries = new List<UserContactFormEntry>();

		/// <summary>
		/// The user form's fields: the fixed ones under their field ids, the optional ones after,
		/// each as long as a new field of the registration form (30).
		/// </summary>
		private static readonly string[] ContactFormLabels =
		{
			"UserName", "Password", "FirstName", "LastName", "EmailAddress", "DialInAuthentication", "HostAddress", "Picture", "Company", "GPUID1", "GPUID2",
			"Mobile phone", "JobTitle", UserContactFormEntry.FieldLabelNtripUsername, UserContactFormEntry.FieldLabelNtripPassword
		};

		/// <summary>
		/// The server's settings; its NTRIP caster is the users' default caster.
		/// </summary>
		public IDictionary<string, string> Configurations { get; } = new Dictionary<string, string>
		{
			["FrontendUrl"] = "http://127.0.0.1:5000/", [ConfigurationEntity.NtripCasterHostPortKey] = "127.0.0.1:2101"
		};

		/// <summary>
		/// The contract as the frontends call it.
		/// </summary>
		public IUAMAdminServiceContract Contract { get; }

		public InMemoryUAMAdminService()
		{
			var proxy = DispatchProxy.Create<IUAMAdminServiceContract, Dispatcher>();
			((Dispatcher)(object)proxy).Target = this;
			Contract = proxy;
			for (var i = 0; i < ContactFormLabels.Length; i++)
			{
				var id = i + 1;
				var isFixed = id <= UserContactFormEntry.FieldIdEmailAddress || id == UserContactFormEntry.FieldIdCompany;
				_contactFormEntries.Add(new UserContactFormEntry
				{
					Id = id, Label = ContactFormLabels[i], OriginalLabel = ContactFormLabels[i], IsPublished = true, Length = 30,
					Type = isFixed ? UserContactFormEntryType.Static : UserContactFormEntryType.DropDownList
				});
			}
		}

		public WcfUser AddUser(string userName, string password, UserPrivileges privileges)
		{
			var user = WcfUser.ForNewUser();
			user.UserName = userName;
			user.Password = password;
			user.Privileges = privileges;
			user.Status = UserStatus.Active;
			user.RegistrationDate = DateTime.Now;
			lock (_lock)
			{
				user.Id = user.CredentialId = _users.Count == 0 ? 1 : _users.Keys.Max() + 1;
				_users.Add(user.Id, user);
			}
			return user;
		}

		public UserLoginResultBase Login(UserLogin login)
		{
			lock (_lock)
			{
				var user = _users.Values.FirstOrDefault(x => string.Equals(x.UserName, login?.UserName, StringComparison.OrdinalIgnoreCase));
				if (user == null || user.Status != UserStatus.Active)
					return new UserLoginResultWrong { RejectReason = UserLoginRejectReason.DisabledOrMissing };
				_failedLogins.TryGetValue(user.Id, out int failed);
				if (failed >= MaxLoginRetries && DateTime.Now < user.UnlockDate)
					return new UserLoginResultWrong { RejectReason = UserLoginRejectReason.Locked, UnlockDate = user.UnlockDate };
				if (user.Password != login.Password)
				{
					_failedLogins[user.Id] = failed = failed % MaxLoginRetries + 1;
					if (failed >= MaxLoginRetries) user.UnlockDate = DateTime.Now + LockTime;
					return new UserLoginResultWrong
					{
						RejectReason = failed >= MaxLoginRetries ? UserLoginRejectReason.Locked : UserLoginRejectReason.WrongPassword,
						RemainingLoginCount = MaxLoginRetries - failed,
						UnlockDate = user.UnlockDate
					};
				}
				_failedLogins.Remove(user.Id);
				user.UnlockDate = null;
				return OpenSession(user);
			}
		}

		/// <summary>
		/// A new session for the user, as its sign-in opens one.
		/// </summary>
		private UserLoginResultOK OpenSession(WcfUser user)
		{
			lock (_lock)
			{
				var token = Guid.NewGuid().ToString("N");
				_sessions[token] = user.Id;
				return new UserLoginResultOK
				{
					UserId = user.Id,
					UserName = user.UserName,
					DisplayName = user.UserName,
					Privileges = (int)user.Privileges,
					SessionToken = token,
					CredentialId = user.CredentialId,
					DistributionChannelId = user.DistributionChannelId,
					ActiveTheme = GetActiveTheme(user.DistributionChannelId),
					HasArticlesInShop = _packages.Any(x => x.Status == ServicePackageStatus.ActiveAndPublished),
					Language = user.DefaultLanguage,
					BasemapStyle = user.Preferences?.BasemapStyle ?? 0
				};
			}
		}

		public void Logout(string sessionToken)
		{
			lock (_lock) _sessions.Remove(sessionToken ?? "");
		}

		public bool VerifySessionTokenValidity(string sessionToken) => UserOf(sessionToken) != null;

		/// <summary>
		/// True while the session is open, null once it is closed.
		/// </summary>
		public bool? VerifySessionTokenExpiration(string sessionToken) => UserOf(sessionToken) != null ? true : (bool?)null;

		public UserFromSessionResult GetUserFromSession(string sessionToken)
		{
			var user = UserOf(sessionToken);
			return user == null ? null : new UserFromSessionResult
			{
				UserId = user.Id,
				CredentialId = user.CredentialId,
				UserName = user.UserName,
				FirstName = user.FirstName,
				LastName = user.LastName
			};
		}

		/// <summary>
		/// A copy, as a server reached over WCF hands out: what the caller changes is stored only
		/// when it saves the user.
		/// </summary>
		public WcfUser GetUser(int userId, string sessionToken)
		{
			if (UserOf(sessionToken) == null) throw new UnauthorizedAccessException("No active session");
			lock (_lock) return _users.TryGetValue(userId, out var user) ? Copy(user) : null;
		}

		private static T Copy<T>(T value)
		{
			var serializer = new DataContractSerializer(typeof(T));
			using (var stream = new MemoryStream())
			{
				serializer.WriteObject(stream, value);
				stream.Position = 0;
				return (T)serializer.ReadObject(stream);
			}
		}

		/// <summary>
		/// Users in id order, one page as SkipSize and PageSize ask (a PageSize of 0 means all).
		/// </summary>
		public MultipleResult<WcfUser> GetUsers(string sessionToken, WcfQueryDetails queryDetails, bool ignoreCount)
		{
			if (UserOf(sessionToken) == null) throw new UnauthorizedAccessException("No active session");
			lock (_lock)
			{
				var all = _users.Values.OrderBy(x => x.Id).ToArray();
				var page = all.Skip(queryDetails?.SkipSize ?? 0);
				if (queryDetails != null && queryDetails.PageSize > 0) page = page.Take(queryDetails.PageSize);
				return new MultipleResult<WcfUser> { Entries = page.ToArray(), TotalCount = ignoreCount ? 0 : all.Length };
			}
		}

		public IList<UserContactFormEntry> GetUserContactFormEntries()
		{
			lock (_lock) return _contactFormEntries.ToList();
		}

		public void AddUserContactFormEntry(UserContactFormEntry entry, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				entry.Id = _contactFormEntries.Max(x => x.Id) + 1;
				entry.OriginalLabel = entry.OriginalLabel ?? entry.Label;
				_contactFormEntries.Add(entry);
			}
		}

		public void ModifyUserContactFormEntry(UserContactFormEntry entry, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var index = _contactFormEntries.FindIndex(x => x.Id == entry.Id);
				if (index < 0) throw new KeyNotFoundException("No form field " + entry.Id);
				_contactFormEntries[index] = entry;
			}
		}

		/// <summary>
		/// The fixed fields of the form stay.
		/// </summary>
		public void DeleteUserContactFormEntry(int entryId, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (_contactFormEntries.Any(x => x.Id == entryId && x.Type == UserContactFormEntryType.Static))
					throw new Alrinor.Spider.BusinessCenter.Core.SbcFaultException("A fixed field of the form is not deleted", "CannotDeleteStaticField");
				_contactFormEntries.RemoveAll(x => x.Id == entryId);
			}
		}

		public IDictionary<string, string> GetConfigurations(string[] keys)
		{
			return keys.Where(Configurations.ContainsKey).ToDictionary(k => k, k => Configurations[k]);
		}

		public WcfUser GetUserByName(string sessionToken, string userName)
		{
			if (UserOf(sessionToken) == null) throw new UnauthorizedAccessException("No active session");
			lock (_lock) return _users.Values.FirstOrDefault(x => string.Equals(x.UserName, userName, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// The users whose name holds the filter string, in id order, one page as asked.
		/// </summary>
		public MultipleResult<UserIndexDto> GetUsersFast(string sessionToken, WcfQueryDetails queryDetails)
		{
			if (UserOf(sessionToken) == null) throw new UnauthorizedAccessException("No active session");
			var filter = queryDetails?.FilterString ?? "";
			lock (_lock)
			{
				var all = _users.Values.Where(x => x.UserName.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0).OrderBy(x => x.Id).ToArray();
				var page = all.Skip(queryDetails?.SkipSize ?? 0);
				if (queryDetails != null && queryDetails.PageSize > 0) page = page.Take(queryDetails.PageSize);
				return new MultipleResult<UserIndexDto>
				{
					Entries = page.Select(x => new UserIndexDto
					{
						Id = x.Id, UserName = x.UserName, FirstName = x.FirstName, LastName = x.LastName, Company = x.Company, Status = x.Status,
						Privileges = x.Privileges, RegistrationDate = x.RegistrationDate, UnlockDate = x.UnlockDate, EmailAddress = x.EmailAddress, CredentialId = x.CredentialId
					}).ToArray(),
					TotalCount = all.Length
				};
			}
		}

		public bool DoesUserExists(string userName)
		{
			lock (_lock) return _users.Values.Any(x => string.Equals(x.UserName, userName, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// True when a user other than the named one (any user, for no name) has the GPUID1.
		/// </summary>
		public bool DoesUserExistsWithGPUID1(string gpuId1, string userName)
		{
			lock (_lock)
				return !string.IsNullOrEmpty(gpuId1) && _users.Values.Any(x => x.GPUID1 == gpuId1 && !string.Equals(x.UserName, userName, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// The users with that e-mail address (case ignored), as copies.
		/// </summary>
		public IList<WcfUser> GetUsersByEmail(string sessionToken, string email)
		{
			SessionUser(sessionToken);
			lock (_lock) return _users.Values.Where(x => string.Equals(x.EmailAddress, email, StringComparison.OrdinalIgnoreCase)).OrderBy(x => x.Id).Select(x => Copy(x)).ToList();
		}

		public int AddUser(WcfUser user, string sessionToken)
		{
			if (UserOf(sessionToken) == null) throw new UnauthorizedAccessException("No active session");
			lock (_lock)
			{
				user.Id = user.CredentialId = _users.Keys.Max() + 1;
				user.RegistrationDate = DateTime.Now;
				user.DynamicData = user.DynamicData ?? new Dictionary<int, string>();
				_users.Add(user.Id, user);
				return user.Id;
			}
		}

		public void ModifyUser(WcfUser user, IList<SubscriptionEditDto> modifiedSubscriptionsList, IList<string> renewedSubscriptionIdsList, string sessionToken)
		{
			if (UserOf(sessionToken) == null) throw new UnauthorizedAccessException("No active session");
			lock (_lock)
			{
				if (!_users.ContainsKey(user.Id)) throw new KeyNotFoundException("No user " + user.Id);
				user.DynamicData = user.DynamicData ?? new Dictionary<int, string>();
				_users[user.Id] = user;
			}
		}

		/// <summary>
		/// A user's own save: stored as ModifyUser stores it, and the operators are notified (see
		/// SendEmailToSbcOperators).
		/// </summary>
		public void ModifyUserAndNotifyAdmin(WcfUser user, string sessionToken)
		{
			ModifyUser(user, null, null, sessionToken);
			SendEmailToSbcOperators("User " + user.UserName + " changed", null, null, sessionToken);
		}

		/// <summary>
		/// Stores the user's GNSS settings; false for no such user.
		/// </summary>
		public bool ModifyUserGnss(int userId, WcfUserGnss gnss, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (!_users.TryGetValue(userId, out var user)) return false;
				user.MaxSimultaneousAccess = gnss.MaxSimultaneousAccess;
				user.DisconnectTime = gnss.DisconnectTime;
				user.IncludeInConnectionLog = gnss.IncludeInConnectionLog;
				user.GenerateDetailedConnectionLog = gnss.GenerateDetailedConnectionLog;
				user.FtpPushForDetailedConnectionLogs = gnss.FtpPushForDetailedConnectionLogs;
				user.GenerateNmeaDataLogs = gnss.GenerateNmeaDataLogs;
				user.IncognitoLiveView = gnss.IncognitoLiveView;
				user.IncognitoReporting = gnss.IncognitoReporting;
				return true;
			}
		}

		public bool DeleteUser(int userId, string sessionToken)
		{
			if (UserOf(sessionToken) == null) throw new UnauthorizedAccessException("No active session");
			lock (_lock)
			{
				foreach (var token in _sessions.Where(x => x.Value == userId).Select(x => x.Key).ToArray()) _sessions.Remove(token);
				return _users.Remove(userId);
			}
		}

		public void UnlockUsers(int[] users, string sessionToken)
		{
			if (UserOf(sessionToken) == null) throw new UnauthorizedAccessException("No active session");
			lock (_lock)
				foreach (var id in users)
				{
					_failedLogins.Remove(id);
					if (_users.TryGetValue(id, out var user)) user.UnlockDate = null;
				}
		}

		public IList<ConfigurationEntity> GetConfiguration()
		{
			return Configurations.Select(x => new ConfigurationEntity { Key = x.Key, Value = x.Value }).ToList();
		}


		/// <summary>
		/// The Xpos server's public address that the system settings name, if any.
		/// </summary>
		public string[] GetXposPublicUrls()
		{
			lock (_lock) return Configurations.TryGetValue("XposPublicServerUrl", out var url) && !string.IsNullOrEmpty(url) ? new[] { url } : new string[0];
		}


		/// <summary>
		/// The shop has packages to sell while one of them is active and published.
		/// </summary>
		public CentralServerConfig GetCentralServerConfig()
		{
			lock (_lock)
				return new CentralServerConfig { IanaTimeZoneName = "Etc/UTC", HasPublishedServicePackagesToShop = _packages.Any(x => x.Status == ServicePackageStatus.ActiveAndPublished) };
		}

		public IList<string> GetAvailableLanguages(IList<string> frontendLanguages) => frontendLanguages.ToList();

		/// <summary>
		/// The users whose GNSS settings hide them from the live view, by name (asked with the live
		/// view's service key).
		/// </summary>
		public IList<string> GetLiveViewIncognitoUsers(string sessionToken)
		{
			lock (_lock) return _users.Values.Where(x => x.IncognitoLiveView).Select(x => x.UserName).ToList();
		}

		private WcfUser UserOf(string sessionToken)
		{
			lock (_lock)
				return sessionToken != null && _sessions.TryGetValue(sessionToken, out int id) && _users.TryGetValue(id, out var user) ? user : null;
		}

		/// <summary>
		/// Routes each contract call to the public method of the same name and parameter types.
		/// </summary>
		public class Dispatcher : DispatchProxy
		{
			internal InMemoryUAMAdminService Target;

			protected override object Invoke(MethodInfo targetMethod, object[] args)
			{
				var types = targetMethod.GetParameters().Select(p => p.ParameterType).ToArray();
				var method = typeof(InMemoryUAMAdminService).GetMethod(targetMethod.Name, BindingFlags.Public | BindingFlags.Instance, null, types, null);
				if (method == null || method.ReturnType != targetMethod.ReturnType)
					throw new NotSupportedException(targetMethod.Name + " is not answered by the in-memory server stand-in");
				try
				{
					var result = method.Invoke(Target, args);
					Target.Audit(method, args, result);
					return result;
				}
				catch (TargetInvocationException e) when (e.InnerException != null)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					throw;
				}
			}
		}
	}
}
