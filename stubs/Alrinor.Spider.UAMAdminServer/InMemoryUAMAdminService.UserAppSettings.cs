// Stands in for the Spider server's UAM admin service: the per-user app settings (key/value
// pairs of the session's user), the user's language and preferences (dashboard panel order, map
// layers, base map), from the same in-memory store (see InMemoryUAMAdminService.cs).
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private readonly Dictionary<int, Dictionary<string, string>> _userAppSettings = new Dictionary<int, Dictionary<string, string>>();

		public void SetUserAppSettings(string sessionToken, IDictionary<string, string> settings)
		{
			var user = SessionUser(sessionToken);
			lock (_lock)
			{
				if (!_userAppSettings.TryGetValue(user.Id, out var stored)) _userAppSettings[user.Id] = stored = new Dictionary<string, string>();
				foreach (var setting in settings) stored[setting.Key] = setting.Value;
			}
		}

		/// <summary>
		/// All settings of the user, or those of the keys asked for that are set.
		/// </summary>
		public IDictionary<string, string> GetUserAppSettings(string sessionToken, string[] keys)
		{
			var user = SessionUser(sessionToken);
			lock (_lock)
			{
				_userAppSettings.TryGetValue(user.Id, out var stored);
				return (stored ?? new Dictionary<string, string>()).Where(x => keys == null || keys.Contains(x.Key)).ToDictionary(x => x.Key, x => x.Value);
			}
		}

		/// <summary>
		/// The session user's language, which the user's record keeps.
		/// </summary>
		public void ChangeCurrentLanguage(string sessionToken, string language)
		{
			var user = SessionUser(sessionToken);
			lock (_lock) user.DefaultLanguage = language;
		}

		/// <summary>
		/// The preferences of the user with the credential, stored as a copy.
		/// </summary>
		public void UpdateUserPreferences(int credentialId, UserPreferenceDto userPreferences, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var user = _users.Values.FirstOrDefault(x => x.CredentialId == credentialId) ?? throw new KeyNotFoundException("No credential " + credentialId);
				user.Preferences = Copy(userPreferences);
			}
		}
	}
}
