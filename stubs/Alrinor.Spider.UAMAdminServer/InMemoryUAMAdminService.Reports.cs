// Stands in for the Spider server's UAM admin service: the connection report over the same
// in-memory store (see InMemoryUAMAdminService.cs). Rover connections are logged by the GNSS
// reference network, which is not rebuilt, so the connection log holds only the connections that
// the host adds (AddConnection, from its settings).
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private readonly List<RoverConnection> _connections = new List<RoverConnection>();

		public void AddConnection(string subscriptionId, int userId, DateTimeOffset start, DateTimeOffset end)
		{
			lock (_lock)
				_connections.Add(new RoverConnection
				{
					ConnectionId = Guid.NewGuid().ToString("N"), SubscriptionId = subscriptionId, SbcUserId = userId, StartTime = start,
					Events = new List<RoverConnectionEvent> { new RoverConnectionEvent { Time = end } }
				});
		}

		/// <summary>
		/// The subscriptions, of one user when the query's extra values name one.
		/// </summary>
		private IEnumerable<SubscriptionOverviewDto> ReportSubscriptions(WcfQueryDetails queryDetails)
		{
			var userId = queryDetails?.ExtraBag != null && queryDetails.ExtraBag.TryGetValue("userId", out var id) ? Convert.ToInt32(id) : 0;
			return _subscriptions.Where(x => userId == 0 || x.UserId == userId).Select(x => GetSubscriptionOverview(x.SubscriptionId))
				.Where(x => Matches(x.SubscriptionId + " " + x.UserName + " " + x.ServicePackageName, queryDetails));
		}

		public IList<SubscriptionOverviewDto> GetSubscriptionsForConnectionReport(string sessionToken, WcfQueryDetails queryDetails)
		{
			SessionUser(sessionToken);
			lock (_lock) return Page(ReportSubscriptions(queryDetails).ToArray(), queryDetails).ToList();
		}

		public int GetSubscriptionsCountForConnectionReport(string sessionToken, WcfQueryDetails queryDetails)
		{
			SessionUser(sessionToken);
			lock (_lock) return ReportSubscriptions(queryDetails).Count();
		}

		/// <summary>
		/// Counts the logged connections that started in the period, of the report's subscriptions
		/// (all when it names none) and of its user; a connection lasts until its last event.
		/// </summary>
		public GetDetailedConnectionLogReportMainResponse GetGeneralConnectionLogReportMain(ReportAggregateInput inputQuery, string sessionToken)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var found = Connections(inputQuery);
				return new GetDetailedConnectionLogReportMainResponse
				{
					AmountConnections = found.Length,
					AmountSubscriptions = found.Select(c => c.SubscriptionId).Distinct().Count(),
					AmountUsers = found.Select(c => c.SbcUserId).Distinct().Count(),
					AmountCompanies = found.Select(c => _users.TryGetValue(c.SbcUserId, out var u) ? u.Company : null).Where(x => x != null).Distinct().Count(),
					ConnectionTime = TimeSpan.FromTicks(found.Sum(c => Duration(c).Ticks))
				};
			}
		}

		/// <summary>
		/// The logged connections of the report, one page as asked.
		/// </summary>
		public ConnectionsQueryResult GetConnections(string sessionToken, WcfQueryDetails queryDetails, ReportAggregateInput inputQuery)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var found = Connections(inputQuery);
				return new ConnectionsQueryResult
				{
					Connections = Page(found, queryDetails).Select(c => new Connection
					{
						ConnectionId = c.ConnectionId, SubscriptionId = c.SubscriptionId, UserName = _users.TryGetValue(c.SbcUserId, out var u) ? u.UserName : c.Username,
						CompanyName = u?.Company, Start = c.StartTime, Stop = c.StartTime + Duration(c), Duration = Duration(c), CredentialId = c.CredentialId
					}).ToList(),
					TotalCount = found.Length
				};
			}
		}

		private RoverConnection[] Connections(ReportAggregateInput inputQuery)
		{
			var lines = inputQuery.Lines?.Select(l => l.SubscriptionId).ToArray() ?? new string[0];
			return _connections.Where(c => c.StartTime >= inputQuery.StartDate && c.StartTime <= inputQuery.EndDate && (lines.Length == 0 || lines.Contains(c.SubscriptionId))
				&& (inputQuery.UserId == null || c.SbcUserId == inputQuery.UserId)).ToArray();
		}

		/// <summary>
		/// The logged connections' events carry no event type (id 0), so none is listed.
		/// </summary>
		public IList<RoverConnectionEventType> GetRoverConnectionEventTypes(string sessionToken)
		{
			SessionUser(sessionToken);
			return new List<RoverConnectionEventType>();
		}

		private static TimeSpan Duration(RoverConnection c) => c.Events?.Count > 0 ? c.Events.Max(e => e.Time) - c.StartTime : TimeSpan.Zero;
	}
}
