// Stands in for the Spider server's UAM admin service: e-mail and push notifications. No mail
// server or push broker is reached: the recipients are checked, and the audit log (see
// InMemoryUAMAdminService.AuditLog.cs) records every send.
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private static readonly UserPrivileges[] OperatorPrivileges = { UserPrivileges.MasterAdmin, UserPrivileges.Operator };

		private void Post(IEnumerable<int> recipients)
		{
			foreach (var id in recipients)
				if (!_users.ContainsKey(id)) throw new KeyNotFoundException("No user " + id);
		}

		public void SendEmailToUser(int userId, string subject, string message, bool isHtml, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) Post(new[] { userId });
		}

		public void SendNotification(int[] recipientsIds, string emailSubject, string shortMessage, string longMessage, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) Post(recipientsIds);
		}

		public void SendEmailToSbcOperators(string subject, string message, IList<EmailAttachment> attachments, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) Post(_users.Values.Where(u => OperatorPrivileges.Contains(u.Privileges)).Select(u => u.Id).ToArray());
		}

		public IList<string> GetAllOperatorEmailAddress(string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return _users.Values.Where(u => OperatorPrivileges.Contains(u.Privileges) && !string.IsNullOrEmpty(u.EmailAddress)).Select(u => u.EmailAddress).ToList();
		}

		/// <summary>
		/// No push broker is set up, so no mobile device gets the message: all recipients are
		/// returned as not reached.
		/// </summary>
		public int[] MobileSendNotification(int[] recipients, string message, string sessionToken)
		{
			SessionUser(sessionToken);
			return recipients;
		}

		public PushBrokerConfiguration MobileReadBrokerConfiguration(string sessionToken)
		{
			SessionUser(sessionToken);
			return new PushBrokerConfiguration { IsEnabled = false };
		}

		public IList<WcfUser> GetUsersByIds(string sessionToken, List<int> userIds)
		{
			SessionUser(sessionToken);
			lock (_lock) return userIds.Where(_users.ContainsKey).Select(id => _users[id]).ToList();
		}

		public IList<WcfUser> GetUsersByNames(string sessionToken, string[] names)
		{
			SessionUser(sessionToken);
			lock (_lock) return _users.Values.Where(u => names.Contains(u.UserName, StringComparer.OrdinalIgnoreCase)).ToList();
		}
	}
}
