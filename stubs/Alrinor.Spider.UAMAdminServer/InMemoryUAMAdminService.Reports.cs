// Stands in for the Spider server's UAM admin service: the connection report over the same
// in-memory store (see InMemoryUAMAdminService.cs). Rover connections are logged by the GNSS
// reference network, which is not rebuilt, so the connection log holds only the connections that
// the host adds (AddConnection, from its settings).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.UAMAdminServer
{
	public sealed partial class InMemoryUAMAdminService
	{
		private readonly List<RoverConnection> _connections = new List<RoverConnection>();
		private readonly Dictionary<Guid, Queue<Connection>> _streams = new Dictionary<Guid, Queue<Connection>>();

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
				return new ConnectionsQueryResult { Connections = Page(found, queryDetails).Select(ConnectionView).ToList(), TotalCount = found.Length };
			}
		}

		private Connection ConnectionView(RoverConnection c) => new Connection
		{
			ConnectionId = c.ConnectionId, SubscriptionId = c.SubscriptionId, UserName = _users.TryGetValue(c.SbcUserId, out var u) ? u.UserName : c.Username,
			CompanyName = u?.Company, Start = c.StartTime, Stop = c.StartTime + Duration(c), Duration = Duration(c), CredentialId = c.CredentialId
		};

		/// <summary>
		/// The distinct values of the report's connections that a search can name; the logged
		/// connections carry no NTRIP user agent.
		/// </summary>
		public ConnectionSearchEntriesQueryResult GetConnectionSearchEntries(string sessionToken, ReportAggregateInput inputQuery)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var found = Connections(inputQuery).Select(ConnectionView).ToList();
				List<string> Distinct(Func<Connection, string> value) => found.Select(value).Where(x => !string.IsNullOrEmpty(x)).Distinct().OrderBy(x => x).ToList();
				return new ConnectionSearchEntriesQueryResult
				{
					ConnectionSearchEntry = new ConnectionSearchEntry
					{
						SbcSubscriptionIdsDistinct = Distinct(x => x.SubscriptionId), SbcUserNamesDistinct = Distinct(x => x.UserName), CompanyNamesDistinct = Distinct(x => x.CompanyName),
						SbcCredentialNamesDistinct = Distinct(x => x.UserName), NtripUserAgentsDistinct = new List<string>()
					}
				};
			}
		}

		/// <summary>
		/// The logged connections carry no correction or time-to-first-data figures (the network
		/// that measures them is not rebuilt), so each figure is 0.
		/// </summary>
		public GetDetailedConnectionLogReportKpisResponse GetGeneralConnectionLogReportKpis(ReportAggregateInput inputQuery, string sessionToken)
		{
			SessionUser(sessionToken);
			return new GetDetailedConnectionLogReportKpisResponse();
		}

		/// <summary>
		/// The report's connections as they are now, handed out in chunks (StreamingConnectionsGetChunk)
		/// until the last one or a cancel ends the streaming session.
		/// </summary>
		public ConnectionsStreamingResult StreamingConnectionsBegin(string sessionToken, ReportAggregateInput inputQuery)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				var id = Guid.NewGuid();
				_streams[id] = new Queue<Connection>(Connections(inputQuery).Select(ConnectionView));
				return new ConnectionsStreamingResult { SessionId = id, TotalCount = _streams[id].Count };
			}
		}

		public ConnectionsChunkResult StreamingConnectionsGetChunk(string sessionToken, Guid sessionId, int bufferSize)
		{
			SessionUser(sessionToken);
			lock (_lock)
			{
				if (!_streams.TryGetValue(sessionId, out var stream)) throw new KeyNotFoundException("No streaming session " + sessionId);
				var chunk = new List<Connection>();
				while (stream.Count > 0 && chunk.Count < Math.Max(bufferSize, 1)) chunk.Add(stream.Dequeue());
				if (stream.Count == 0) _streams.Remove(sessionId);
				return new ConnectionsChunkResult { Connections = chunk, IsCompleted = stream.Count == 0 };
			}
		}

		public string StreamingConnectionsCancel(string sessionToken, Guid sessionId)
		{
			SessionUser(sessionToken);
			lock (_lock) return _streams.Remove(sessionId) ? "Cancelled" : "NotFound";
		}

		/// <summary>
		/// The user's logged connections that started in the period, one page as asked, with their
		/// events of the asked types. The events' types list none as an error (see
		/// GetRoverConnectionEventTypes), so a query for error events finds none.
		/// </summary>
		public RoverConnectionQueryResponse GetRoverConnectionsForUser(string sessionToken, string username, RoverConnectionQueryRequest request)
		{
			var caller = SessionUser(sessionToken);
			lock (_lock)
			{
				var user = ConnectionsUser(caller, username);
				var types = request.EventTypes ?? new int[0];
				var found = _connections.Where(c => c.SbcUserId == user.Id && c.StartTime >= request.From && c.StartTime <= request.To).Select(c => new RoverConnection
				{
					ConnectionId = c.ConnectionId, SubscriptionId = c.SubscriptionId, CredentialId = c.CredentialId, SbcUserId = c.SbcUserId, StartTime = c.StartTime,
					Username = user.UserName, CredentialUsername = user.UserName, HasDetailedConnectionLog = c.HasDetailedConnectionLog,
					Events = c.Events.Where(e => !request.OnlyErrorEventTypes && (types.Length == 0 || types.Contains(e.EventTypeId))).ToList()
				}).Where(c => c.Events.Count > 0 || (types.Length == 0 && !request.OnlyErrorEventTypes)).ToList();
				return new RoverConnectionQueryResponse { Data = found.Skip(request.Offset).Take(request.Limit).ToList(), TotalCount = found.Count };
			}
		}

		/// <summary>
		/// One entry per day (in the asked time zone, else UTC) on which a connection of the user
		/// started within the period, with its connections' time; no event is an error (see
		/// GetRoverConnectionsForUser).
		/// </summary>
		public IEnumerable<RoverConnectionQuerySummaryResponseDay> GetRoverConnectionSummaryForUser(string sessionToken, string username, RoverConnectionQuerySummaryRequest request)
		{
			var caller = SessionUser(sessionToken);
			var zone = string.IsNullOrEmpty(request.TimeZone) ? TimeZoneInfo.Utc : TimeZoneInfo.FindSystemTimeZoneById(request.TimeZone);
			lock (_lock)
			{
				var user = ConnectionsUser(caller, username);
				return _connections.Where(c => c.SbcUserId == user.Id && c.StartTime >= request.From && c.StartTime <= request.To)
					.GroupBy(c => TimeZoneInfo.ConvertTime(c.StartTime, zone).Date).OrderBy(g => g.Key)
					.Select(g => new RoverConnectionQuerySummaryResponseDay
					{
						Date = new DateTimeOffset(g.Key, zone.GetUtcOffset(g.Key)), ConnectionDuration = TimeSpan.FromTicks(g.Sum(c => Duration(c).Ticks))
					}).ToList();
			}
		}

		/// <summary>
		/// The user of that name, whose connections a customer may read only when they are its own.
		/// </summary>
		private WcfUser ConnectionsUser(WcfUser caller, string username)
		{
			var user = _users.Values.FirstOrDefault(x => string.Equals(x.UserName, username, StringComparison.OrdinalIgnoreCase))
				?? throw new SbcFaultException("No user " + username, "RequestedUserNotFoundForRoverConnection");
			if (!ReadsConnectionsOf(caller, user.Id)) throw new SbcFaultException("The connections of " + username + " are not the caller's", "NoPermissionToRead");
			return user;
		}

		private static bool ReadsConnectionsOf(WcfUser caller, int userId) =>
			caller.Id == userId || (caller.Privileges != UserPrivileges.User && caller.Privileges != UserPrivileges.EnterpriseConsumer);

		/// <summary>
		/// Whether the caller may download the connection's detailed log: one that it may read and
		/// that has such a log.
		/// </summary>
		public bool HasAccessToDetailedConnectionLogXml(string id, string sessionToken)
		{
			var caller = SessionUser(sessionToken);
			lock (_lock) return _connections.Any(c => c.ConnectionId == id && c.HasDetailedConnectionLog && ReadsConnectionsOf(caller, c.SbcUserId));
		}

		/// <summary>
		/// The network writes the detailed logs, and it is not rebuilt: the logged connections have
		/// none (HasDetailedConnectionLog is false), so none is handed out.
		/// </summary>
		public Stream GetDetailedConnectionLogXml(string connectionId, string sessionToken)
		{
			SessionUser(sessionToken);
			throw new SbcFaultException("No detailed log of the connection " + connectionId + " is readable", "NoPermissionToRead");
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
