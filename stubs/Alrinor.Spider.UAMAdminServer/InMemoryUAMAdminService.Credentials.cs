// Stands in for the Spider server's UAM admin service: the users' rover credentials (the NTRIP,
// GPUID, dial-in and IP-address authentications each user's record holds) and a user's own
// credential edit, from the same in-memory store (see InMemoryUAMAdminService.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		/// <summary>
		/// One credential per user, in id order, one page as asked. The filter matches the names,
		/// GPUIDs, company or e-mail address, or a status that ExtraBag's "Statuses" lists; its
		/// FilterAuthNtrip, FilterAuthGpuid, FilterAuthDialIn and FilterAuthIpAddress keep the users
		/// who hold that authentication.
		/// </summary>
		public RoverCredentialQueryResult GetRoverCredentials(string sessionToken, WcfQueryDetails queryDetails)
		{
			SessionUser(sessionToken);
			var bag = queryDetails?.ExtraBag ?? new Dictionary<string, object>();
			bool Flag(string key) => bag.TryGetValue(key, out var value) && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
			var statuses = bag.TryGetValue("Statuses", out var listed)
				? Convert.ToString(listed, CultureInfo.InvariantCulture).Split(',').Select(x => int.Parse(x, CultureInfo.InvariantCulture)).ToArray() : new int[0];
			lock (_lock)
			{
				var all = _users.Values.OrderBy(x => x.Id).Where(x =>
					(!Flag("FilterAuthNtrip") || !string.IsNullOrEmpty(x.NtripUserName)) &&
					(!Flag("FilterAuthGpuid") || !string.IsNullOrEmpty(x.GPUID1) || !string.IsNullOrEmpty(x.GPUID2)) &&
					(!Flag("FilterAuthDialIn") || !string.IsNullOrEmpty(x.DialInAuthentication)) &&
					(!Flag("FilterAuthIpAddress") || !string.IsNullOrEmpty(x.HostAddress)) &&
					(statuses.Contains((int)x.Status) || Matches(string.Join(" ", x.UserName, x.NtripUserName, x.GPUID1, x.GPUID2, x.Company, x.EmailAddress), queryDetails))).ToArray();
				return new RoverCredentialQueryResult
				{
					Credentials = Page(all, queryDetails).Select(x => new RoverCredential
					{
						UserId = x.Id, SbcUserName = x.UserName, NtripUserName = x.NtripUserName, NtripPassword = x.NtripPassword, GPUID1 = x.GPUID1, GPUID2 = x.GPUID2,
						DialInAuthentication = x.DialInAuthentication, HostAddress = x.HostAddress, Company = x.Company, Status = x.Status, EmailAddress = x.EmailAddress,
						Privileges = x.Privileges
					}).ToList(),
					TotalCount = all.Length
				};
			}
		}

		/// <summary>
		/// The credential's fields on the user who holds it; preferences, when given, as a copy.
		/// </summary>
		public void ModifyCredential(CredentialEditDto user, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var stored = _users.Values.FirstOrDefault(x => x.CredentialId == user.Id) ?? throw new KeyNotFoundException("No credential " + user.Id);
				stored.UserName = user.UserName;
				stored.Password = user.Password;
				stored.NtripUserName = user.NtripUserName;
				stored.NtripPassword = user.NtripPassword;
				stored.FirstName = user.FirstName;
				stored.LastName = user.LastName;
				stored.JobTitle = user.JobTitle;
				stored.MobilePhone = user.MobilePhone;
				stored.EmailAddress = user.EmailAddress;
				stored.DefaultLanguage = user.DefaultLanguage;
				stored.Picture = user.Picture;
				stored.Company = user.Company;
				if (user.Preferences != null) stored.Preferences = Copy(user.Preferences);
			}
		}
	}
}
