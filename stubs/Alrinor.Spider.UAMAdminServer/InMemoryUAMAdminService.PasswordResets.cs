// Stands in for the Spider server's UAM admin service: forgotten passwords, in the same in-memory
// store (see InMemoryUAMAdminService.cs). A reset issues a recovery token for the user; no mail
// server is reached, so the link with the token is not sent.
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private static readonly TimeSpan RecoveryTime = TimeSpan.FromDays(1);

		/// <summary>
		/// Recovery tokens with their user and expiry.
		/// </summary>
		private readonly Dictionary<string, (int UserId, DateTime Expiry)> _recoveryTokens = new Dictionary<string, (int, DateTime)>();

		/// <summary>
		/// The active users with an e-mail address that the id names, else that the e-mail address
		/// and the user name (those given) name, each get a token; false when none is found.
		/// </summary>
		public bool ForgottenPassword(string email, string userName, int? userId)
		{
			lock (_lock)
			{
				var users = _users.Values.Where(x => x.Status == UserStatus.Active && !string.IsNullOrEmpty(x.EmailAddress) && (userId.HasValue
					? x.Id == userId
					: (email != null || userName != null) && (email == null || string.Equals(x.EmailAddress, email, StringComparison.OrdinalIgnoreCase))
					  && (userName == null || string.Equals(x.UserName, userName, StringComparison.OrdinalIgnoreCase)))).ToArray();
				foreach (var user in users) _recoveryTokens[Guid.NewGuid().ToString("N")] = (user.Id, DateTime.Now + RecoveryTime);
				return users.Length > 0;
			}
		}

		/// <summary>
		/// A token is used once; a recovered password answers Ok, which the sign-in pages read.
		/// </summary>
		public PasswordResetResult RecoverPassword(string token, string plainPassword)
		{
			lock (_lock)
			{
				if (token == null || !_recoveryTokens.Remove(token, out var recovery)) return PasswordResetResult.TokenNotFound;
				if (DateTime.Now > recovery.Expiry) return PasswordResetResult.TokenExpired;
				if (!_users.TryGetValue(recovery.UserId, out var user)) return PasswordResetResult.CredentialNotFound;
				user.Password = plainPassword;
				return PasswordResetResult.Ok;
			}
		}
	}
}
