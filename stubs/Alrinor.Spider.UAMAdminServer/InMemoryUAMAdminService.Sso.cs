// Stands in for the Spider server's UAM admin service: the sign-in of single sign-on users, in the
// same in-memory store (see InMemoryUAMAdminService.cs). A user is linked to the identity
// provider's name identifier: created from the provider's claims on its first sign-in, found by
// that link on the next; the provider's tokens are stored with it. No identity provider is reached.
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		/// <summary>
		/// The user linked to the name identifier, else a new one from the DTO (its user name the
		/// provider's user name, which no other user may hold); a session opens as its sign-in
		/// opens one. A user that is not active is refused.
		/// </summary>
		public UserLoginResultOK LoginOrCreateSsoUser(CreateUserFromSsoDTO userInfo)
		{
			lock (_lock)
			{
				var user = SsoUser(userInfo.SsoNameIdentifier);
				if (user == null)
				{
					if (DoesUserExists(userInfo.SsoUserName))
						throw new Alrinor.Spider.BusinessCenter.Core.SbcFaultException("A user of this name exists already", "UserAlreadyExists");
					user = AddUser(userInfo.SsoUserName, userInfo.Password, userInfo.Privileges);
					user.Status = userInfo.Status;
					user.EmailAddress = userInfo.EmailAddress;
					user.FirstName = userInfo.FirstName;
					user.LastName = userInfo.LastName;
					user.DistributionChannelId = userInfo.DistributionChannelId == 0 ? (int?)null : userInfo.DistributionChannelId;
					user.Credential.SsoUserDetails = new SsoUserDetails { SsoLink = userInfo.SsoNameIdentifier, SsoUserName = userInfo.SsoUserName };
					user.Credential.SsoStatus = SsoUserStatus.LinkedAndActive;
				}
				if (user.Status != UserStatus.Active) throw new UnauthorizedAccessException("The user " + user.UserName + " is not active");
				return OpenSession(user);
			}
		}

		/// <summary>
		/// Stores the tokens and the status with the user linked to the DTO's name identifier.
		/// </summary>
		public void UpdateSsoTokens(SsoTokensDto ssoTokensDto)
		{
			lock (_lock)
			{
				var user = SsoUser(ssoTokensDto.SsoLink) ?? throw new KeyNotFoundException("No user linked to " + ssoTokensDto.SsoLink);
				user.Credential.SsoUserDetails.AccessToken = ssoTokensDto.AccessToken;
				user.Credential.SsoUserDetails.RefreshToken = ssoTokensDto.RefreshToken;
				user.Credential.SsoStatus = ssoTokensDto.SsoUserStatus;
			}
		}

		private WcfUser SsoUser(string ssoLink)
		{
			if (string.IsNullOrEmpty(ssoLink)) throw new ArgumentException("No single sign-on name identifier");
			lock (_lock) return _users.Values.FirstOrDefault(x => x.Credential?.SsoUserDetails?.SsoLink == ssoLink);
		}
	}
}
