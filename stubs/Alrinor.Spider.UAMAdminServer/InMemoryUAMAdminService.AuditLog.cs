// Stands in for the Spider server's UAM admin service: the audit log. Every change that a caller
// makes through the contract (an Add, Modify, Update, Delete, Unlock, Expire, Save, Set or Send
// operation that returns without a fault) is recorded with its caller, category and object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private static readonly string[] ChangeVerbs = { "Add", "Modify", "Update", "Delete", "Unlock", "Expire", "Save", "Set", "Send" };

		/// <summary>
		/// The first name part that an operation holds gives its category.
		/// </summary>
		private static readonly (string, LogCategory)[] LogCategories =
		{
			("GroupSubscription", LogCategory.SiteLicenses), ("Subscription", LogCategory.Subscriptions), ("UserGroup", LogCategory.UserGroups), ("ContactForm", LogCategory.Settings),
			("User", LogCategory.IndividualUsers), ("Dealer", LogCategory.Dealers), ("DistributionChannel", LogCategory.DistributionChannels),
			("ServicePackage", LogCategory.Packages), ("Region", LogCategory.Regions), ("Product", LogCategory.Products)
		};

		private readonly List<AuditLogModel> _auditLog = new List<AuditLogModel>();

		/// <summary>
		/// Newest first, one page as asked; the filter matches the caller, object or action.
		/// </summary>
		public AuditLogEntries GetAuditLogEntries(string sessionToken, WcfQueryDetails queryDetails)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var all = _auditLog.AsEnumerable().Reverse().Where(x => Matches(x.CreatedUser + " " + x.ObjectIdDisplay + " " + x.ActionTypeDisplay, queryDetails)).ToArray();
				return new AuditLogEntries { Entries = Page(all, queryDetails).ToList(), TotalCount = all.Length };
			}
		}

		private void Audit(MethodInfo method, object[] args, object result)
		{
			var verb = ChangeVerbs.FirstOrDefault(method.Name.StartsWith);
			var parameters = method.GetParameters();
			var tokenIndex = Array.FindIndex(parameters, p => p.Name == "sessionToken");
			if (verb == null || tokenIndex < 0) return;
			// A change of several objects (users unlocked together) is one entry per object.
			if (args[0] is int[] ids)
			{
				foreach (var one in ids) Audit(method, args.Select((a, i) => i == 0 ? one : a).ToArray(), result);
				return;
			}
			var user = UserOf(args[tokenIndex] as string);
			var category = LogCategories.FirstOrDefault(c => method.Name.Contains(c.Item1)).Item2;
			var subject = args.Where((a, i) => i != tokenIndex).FirstOrDefault();
			var id = subject is int || subject is string ? subject
				: verb == "Add" && result is int ? result
				: subject?.GetType().GetProperty("Id")?.GetValue(subject) ?? subject?.GetType().GetProperty("SubscriptionId")?.GetValue(subject);
			var entry = new AuditLogModel
			{
				Category = category == 0 ? LogCategory.SbcGeneral : category, CreatedDate = DateTime.UtcNow, CreatedUser = user?.UserName, ModifiedUserName = user?.UserName,
				ObjectId = Convert.ToString(id), ObjectIdDisplay = Convert.ToString(id), ActionTypeDisplay = verb, DescriptionDisplay = method.Name,
				IsDeleted = verb == "Delete", HasAccess = true
			};
			var number = id as int?;
			if (entry.Category == LogCategory.Dealers) entry.DealerId = number;
			if (entry.Category == LogCategory.DistributionChannels) entry.DistributionChannelId = number;
			if (entry.Category == LogCategory.Packages) entry.PackageId = number;
			if (entry.Category == LogCategory.IndividualUsers) entry.SubscriptionOwnerId = number;
			if (entry.Category == LogCategory.Subscriptions || entry.Category == LogCategory.SiteLicenses)
			{
				// The subscription's user (or group) and package, as the call names them or its subject holds them.
				int? Named(string name) => (int?)args.Where((a, i) => string.Equals(parameters[i].Name, name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault()
					?? (int?)subject?.GetType().GetProperty(name)?.GetValue(subject);
				entry.SubscriptionOwnerId = Named(entry.Category == LogCategory.Subscriptions ? "UserId" : "UserGroupId");
				entry.PackageId = Named("ServicePackageId");
			}
			lock (_lock) _auditLog.Add(entry);
		}
	}
}
