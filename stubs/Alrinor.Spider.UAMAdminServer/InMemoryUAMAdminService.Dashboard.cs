// Stands in for the Spider server's UAM admin service: the dashboard's figures, counted over the
// same in-memory store (see InMemoryUAMAdminService.cs). Months are keyed "yyyy-MM", oldest first.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private const int SubscriptionLogMonths = 12;

		/// <summary>
		/// The users but the master administrators.
		/// </summary>
		private IEnumerable<WcfUser> CountedUsers() => _users.Values.Where(u => u.Privileges != UserPrivileges.MasterAdmin);

		private static Dictionary<string, int> CountByMonth(int months, IEnumerable<DateTime?> dates)
		{
			var thisMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			var all = dates.Where(d => d.HasValue).Select(d => d.Value).ToList();
			return Enumerable.Range(1 - months, Math.Max(months, 0)).Select(thisMonth.AddMonths)
				.ToDictionary(m => m.ToString("yyyy-MM", CultureInfo.InvariantCulture), m => all.Count(d => d.Year == m.Year && d.Month == m.Month));
		}

		/// <summary>
		/// Active (1), pending (2) and suspended (3) users.
		/// </summary>
		public Dictionary<int, int> GetUsersCountbyStatus(string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return new[] { UserStatus.Active, UserStatus.Pending, UserStatus.Suspended }.ToDictionary(s => (int)s, s => CountedUsers().Count(u => u.Status == s));
		}

		public Dictionary<string, int> GetUsersRegistrationCountFromMonths(int months, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return CountByMonth(months, CountedUsers().Select(u => u.RegistrationDate));
		}

		/// <summary>
		/// The subscriptions started in each month of the last year.
		/// </summary>
		public IDictionary<string, int> GetSubscriptionActivationsCountFromMonths(string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock) return CountByMonth(SubscriptionLogMonths, _subscriptions.Select(s => s.StartDate));
		}

		/// <summary>
		/// The users who hold each kind of rover credential.
		/// </summary>
		public Dictionary<string, int> GetRoverUserAuthenticationCounts(string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
				return new Dictionary<string, int>
				{
					["Ntrip"] = CountedUsers().Count(u => !string.IsNullOrEmpty(u.NtripUserName)),
					["GPUID"] = CountedUsers().Count(u => !string.IsNullOrEmpty(u.GPUID1) || !string.IsNullOrEmpty(u.GPUID2)),
					["Dial_In"] = CountedUsers().Count(u => !string.IsNullOrEmpty(u.DialInAuthentication)),
					["IP_Address"] = CountedUsers().Count(u => !string.IsNullOrEmpty(u.HostAddress))
				};
		}

		public Dictionary<string, int> GetSubscriptionsCountByStatus(string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
				return new[] { "Active", "Expired", "Exceeded", "Pending" }.ToDictionary(n => n, n => _subscriptions.Count(s => s.Status == Enum.Parse<SubscriptionStatus>(n)));
		}

		/// <summary>
		/// Each user once: with an active subscription, with only inactive ones, or with none.
		/// </summary>
		public Dictionary<string, int> GetUserSubscriptionCountsAggregate(string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var statuses = CountedUsers().Select(u => _subscriptions.Where(s => s.UserId == u.Id).Select(s => s.Status).ToList()).ToList();
				return new Dictionary<string, int>
				{
					["Users_With_Active_Subscriptions"] = statuses.Count(x => x.Contains(SubscriptionStatus.Active)),
					["Users_With_Inactive_Subscriptions"] = statuses.Count(x => x.Count > 0 && !x.Contains(SubscriptionStatus.Active)),
					["Users_With_No_Subscriptions"] = statuses.Count(x => x.Count == 0)
				};
			}
		}

		/// <summary>
		/// The logged rover connections carry no rover type, so no type is counted.
		/// </summary>
		public Dictionary<string, int> GetConnectedRoverTypesCount(string sessionToken, int takeTopCount)
		{
			SessionUser(sessionToken);
			return new Dictionary<string, int>();
		}

		/// <summary>
		/// The packages with the most individual subscriptions, most first.
		/// </summary>
		public IList<Tuple<string, int>> GetTopMostlySubscribedArticles(string sessionToken, int takeCount)
		{
			SessionUser(sessionToken);
			lock (_lock)
				return _packages.Select(p => Tuple.Create(p.Name, _subscriptions.Count(s => s.ServicePackageId == p.Id))).Where(x => x.Item2 > 0)
					.OrderByDescending(x => x.Item2).ThenBy(x => x.Item1).Take(takeCount).ToList();
		}

		/// <summary>
		/// Per month from the start date's to the end date's: of the subscriptions running at the
		/// month's start, the share that ended in the month (churn) and the share that did not
		/// (retention); the subscriptions started in the month, also as a share of those running.
		/// A month with none running has no shares.
		/// </summary>
		public KpiCollection GetKpis(string sessionToken, DateTime startDate, DateTime endDate)
		{
			SessionUser(sessionToken);
			var kpis = new KpiCollection
			{
				ChurnRate = new Dictionary<DateTime, double?>(), RetentionRate = new Dictionary<DateTime, double?>(),
				NewSubscriptionsA = new Dictionary<DateTime, int?>(), NewSubscriptionsP = new Dictionary<DateTime, double?>()
			};
			lock (_lock)
				for (var month = new DateTime(startDate.Year, startDate.Month, 1); month <= endDate; month = month.AddMonths(1))
				{
					var next = month.AddMonths(1);
					var running = _subscriptions.Where(s => s.StartDate < month && (s.ExpiryDate == null || s.ExpiryDate >= month)).ToList();
					var ended = running.Count(s => s.ExpiryDate < next);
					var started = _subscriptions.Count(s => s.StartDate >= month && s.StartDate < next);
					kpis.ChurnRate[month] = running.Count == 0 ? (double?)null : (double)ended / running.Count;
					kpis.RetentionRate[month] = 1 - kpis.ChurnRate[month];
					kpis.NewSubscriptionsA[month] = started;
					kpis.NewSubscriptionsP[month] = running.Count == 0 ? (double?)null : (double)started / running.Count;
				}
			return kpis;
		}
	}
}
