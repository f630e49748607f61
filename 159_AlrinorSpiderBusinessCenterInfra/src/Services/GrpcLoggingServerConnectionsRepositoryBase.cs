/*
 * Answers connection queries and reports by calling the logging server over gRPC. Each public
 * method packs its arguments into one request object, sends it through Call under its own method
 * name to the reporting client, and returns the server's response. SetReportingUrl must come
 * first, since Call uses the host name it stores; only IsWorking takes a host name as an argument.
 * How a client for a host is built and reached is left to the derived class through the
 * RawReportingCall methods. Only gRPC errors on the health check are turned into a result; every
 * other failure reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Core.Services;
using Alrinor.Spider.LoggingServer.Reporting;
using Alrinor.Spider.LoggingServer.Reporting.RawConnectionReporting;
using Alrinor.Spider.LoggingServer.Reporting.SubscriptionCounterReporting;
using Grpc.Core;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Services
{
    /// <summary>
    /// Connection queries and reports answered by the logging server: each call goes to the
    /// reporting method of the same name with the call's arguments. How a client reaches the
    /// server is left to the derived class.
    /// </summary>
    internal abstract class GrpcLoggingServerConnectionsRepositoryBase : IConnectionsRepository
    {
        /// <summary>
        /// Null until SetReportingUrl is called. Every Call reads it at that moment, so changing it
        /// redirects later calls.
        /// </summary>
        private string _reportingHostname;

        protected GrpcLoggingServerConnectionsRepositoryBase(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider)
        {
            ContextProvider = sbcContextProvider;
            DateProvider = dateProvider;
        }

        protected ISbcDbContextProvider ContextProvider { get; }

        protected IDateProvider DateProvider { get; }

        protected abstract TResult RawReportingCall<TResult>(Func<RawConnectionReportingClient, TResult> action, string reportingHostname);

        protected abstract Task RawReportingCallAsync(Func<RawConnectionReportingClient, Task> asyncAction, string reportingHostname);

        protected abstract Task<TResult> RawReportingCallAsync<TResult>(Func<RawConnectionReportingClient, Task<TResult>> asyncAction, string reportingHostname);

        protected abstract TResult RawReportingCall<TResult>(Func<SubscriptionCounterReportingClient, TResult> action, string reportingHostname);

        /// <summary>
        /// The remote method is named by a string, so each public method passes nameof itself, and
        /// renaming a method changes the name sent to the server.
        /// </summary>
        private TResponse Call<TRequest, TResponse>(string methodName, TRequest request, CancellationToken cancellationToken = default)
            where TRequest : class where TResponse : class
        {
            return RawReportingCall(client => client.Call<TRequest, TResponse>(methodName, request, cancellationToken), _reportingHostname);
        }

        public void SetReportingUrl(string reportingHostname)
        {
            _reportingHostname = reportingHostname;
        }

        /// <summary>
        /// Sends an empty object to the remote IsWorking method on the host given here rather than
        /// the stored one, so a host can be checked before it is set. An RpcException means not
        /// working; any other exception is thrown to the caller.
        /// </summary>
        public bool IsWorking(string reportingHostname)
        {
            try
            {
                RawReportingCall((RawConnectionReportingClient client) => client.Call<object, object>(nameof(IsWorking), new object()), reportingHostname);
                return true;
            }
            catch (RpcException)
            {
                return false;
            }
        }

        public bool IsLoggingServerConfiguredAndConnected()
        {
            // An empty or unset host name gives false without making a call.
            return !string.IsNullOrEmpty(_reportingHostname) && IsWorking(_reportingHostname);
        }

        public ConnectionsQueryResult GetConnections(QueryDetails queryDetails, ReportAggregateInput inputQuery, CancellationToken cancellationToken)
        {
            // The arguments travel as one anonymous object whose property names are the parameter
            // names; the other methods below with several arguments follow the same pattern.
            return Call<object, ConnectionsQueryResult>(nameof(GetConnections), new { queryDetails, inputQuery }, cancellationToken);
        }

        public ConnectionSearchEntriesQueryResult GetConnectionSearchEntries(ReportAggregateInput inputQuery, CancellationToken cancellationToken)
        {
            return Call<ReportAggregateInput, ConnectionSearchEntriesQueryResult>(nameof(GetConnectionSearchEntries), inputQuery, cancellationToken);
        }

        /// <summary>
        /// The connections are read in one call and then handed to the producer as its reader
        /// takes them.
        /// </summary>
        public ConnectionsAsyncProducer CreateConnectionsProducer(int channelCapacity, ReportAggregateInput inputQuery, CancellationToken cancellationToken, out long totalCount)
        {
            // All connections are fetched, with no query details, before the producer exists. So
            // totalCount is known when the method returns, and the whole result is held in memory.
            var result = GetConnections(null, inputQuery, cancellationToken);
            totalCount = result.TotalCount;
            var producer = new ConnectionsAsyncProducer(channelCapacity);
            // The writing task is not awaited: the producer is returned at once and the
            // connections are written to it in the background.
            Task.Run(async () =>
            {
                // A null connection list is taken as empty, so the producer is completed straight
                // away.
                foreach (var connection in result.Connections ?? new List<Connection>())
                {
                    await producer.WriteAsync(connection);
                }
                // Completing the writing is how the reader learns there is no more data.
                producer.CompleteWriting();
            });
            return producer;
        }

        public GetDetailedConnectionLogReportMainResponse GetGeneralConnectionLogReportMain(ReportAggregateInput inputQuery, CancellationToken cancellationToken)
        {
            return Call<ReportAggregateInput, GetDetailedConnectionLogReportMainResponse>(nameof(GetGeneralConnectionLogReportMain), inputQuery, cancellationToken);
        }

        public GetDetailedConnectionLogReportKpisResponse GetGeneralConnectionLogReportKpis(ReportAggregateInput inputQuery, CancellationToken cancellationToken)
        {
            return Call<ReportAggregateInput, GetDetailedConnectionLogReportKpisResponse>(nameof(GetGeneralConnectionLogReportKpis), inputQuery, cancellationToken);
        }

        public Stream GetDetailedConnectionLogXml(string connectionId)
        {
            // The response bytes are wrapped in a memory stream. No cancellation token is passed
            // here, nor in the rover calls below.
            return new MemoryStream(Call<string, byte[]>(nameof(GetDetailedConnectionLogXml), connectionId));
        }

        public RoverConnectionQueryResponse GetRoverConnectionsForUser(int userId, RoverConnectionQueryRequest request, EventTypeGroup eventTypeGroup)
        {
            return Call<object, RoverConnectionQueryResponse>(nameof(GetRoverConnectionsForUser), new { userId, request, eventTypeGroup });
        }

        public IEnumerable<RoverConnectionQuerySummaryResponseDay> GetRoverConnectionSummaryForUser(int userId, UserPrivileges userPrivileges, RoverConnectionQuerySummaryRequest request)
        {
            return Call<object, List<RoverConnectionQuerySummaryResponseDay>>(nameof(GetRoverConnectionSummaryForUser), new { userId, userPrivileges, request });
        }

        public RoverConnectionQueryResponse GetRoverConnectionsForCredentialOnSubscription(string subscriptionId, int credentialId, UserPrivileges userPrivileges, RoverConnectionQueryRequest request)
        {
            return Call<object, RoverConnectionQueryResponse>(nameof(GetRoverConnectionsForCredentialOnSubscription), new { subscriptionId, credentialId, userPrivileges, request });
        }

        public IEnumerable<RoverConnectionQuerySummaryResponseDay> GetRoverConnectionsSummaryForCredentialOnSubscription(string subscriptionId, int credentialId, UserPrivileges userPrivileges, RoverConnectionQuerySummaryRequest request)
        {
            return Call<object, List<RoverConnectionQuerySummaryResponseDay>>(nameof(GetRoverConnectionsSummaryForCredentialOnSubscription), new { subscriptionId, credentialId, userPrivileges, request });
        }

        public RoverConnection GetSingleRoverConnection(string connectionId)
        {
            return Call<string, RoverConnection>(nameof(GetSingleRoverConnection), connectionId);
        }

        public IDictionary<int, RoverConnectionEventType> GetRoverConnectionEventTypes(string language, EventTypeGroup eventTypeGroup)
        {
            return Call<object, Dictionary<int, RoverConnectionEventType>>(nameof(GetRoverConnectionEventTypes), new { language, eventTypeGroup });
        }

        public IDictionary<int, TimeSpan> GetCredentialConsumptionSummaryForSubscription(string subscriptionId, UserPrivileges userPrivileges, DateTimeOffset from, DateTimeOffset to)
        {
            return Call<object, Dictionary<int, TimeSpan>>(nameof(GetCredentialConsumptionSummaryForSubscription), new { subscriptionId, userPrivileges, from, to });
        }

        public IList<SubscriptionQuotaCounterDto> GetAndResetSubscriptionCounters()
        {
            // Uses the subscription counter client rather than the raw connection one, still on
            // the stored host.
            return RawReportingCall((SubscriptionCounterReportingClient client) => client.Call<object, List<SubscriptionQuotaCounterDto>>(nameof(GetAndResetSubscriptionCounters), new object()), _reportingHostname);
        }
    }
}
