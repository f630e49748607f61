// Stands in for the Spider server's UAM admin service: sign-up and activation, in the same
// in-memory store (see InMemoryUAMAdminService.cs). A registered user is stored inactive with an
// activation token; no mail server is reached, so the link with the token is not sent.
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		/// <summary>
		/// Activation tokens with their user, each used once.
		/// </summary>
		private readonly Dictionary<string, int> _activationTokens = new Dictionary<string, int>();

		/// <summary>
		/// The user is stored inactive until its token is used; a name already taken is refused.
		/// </summary>
		public int RegisterNewUser(WcfUser user)
		{
			lock (_lock)
			{
				if (_users.Values.Any(x => string.Equals(x.UserName, user.UserName, StringComparison.OrdinalIgnoreCase)))
					throw new SbcFaultException("The user name is taken", WcfUser.InvalidUsername);
				user.Id = user.CredentialId = _users.Count == 0 ? 1 : _users.Keys.Max() + 1;
				user.Status = UserStatus.Inactive;
				user.RegistrationDate = DateTime.Now;
				user.DynamicData = user.DynamicData ?? new Dictionary<int, string>();
				_users.Add(user.Id, user);
				_activationTokens[Guid.NewGuid().ToString("N")] = user.Id;
				return user.Id;
			}
		}

		/// <summary>
		/// The token activates its user once. Item2 is the user's language, which the caller sets as
		/// the session's (the contract's comment names the e-mail address).
		/// </summary>
		public Tuple<bool, string> ActivateUser(string activationToken)
		{
			lock (_lock)
			{
				if (activationToken == null || !_activationTokens.Remove(activationToken, out var userId) || !_users.TryGetValue(userId, out var user))
					return Tuple.Create(false, (string)null);
				user.Status = UserStatus.Active;
				return Tuple.Create(true, user.DefaultLanguage);
			}
		}
	}
}
