using System.Collections.Generic;
using System.IO;
using System.Threading;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Alrinor.Spider.LoggingServer.Reporting;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with connections.
    /// </summary>
    public interface IConnectionsRepository
    {
        /// <summary>
        /// Sets the reporting host that later connection and report queries read from. Call it
        /// before IsWorking or the query methods when the host changes.
        /// </summary>
        void SetReportingUrl(string reportingHostname);

        /// <summary>
        /// Checks whether the given reporting host responds. It takes the hostname directly, so a
        /// host can be tested without first calling SetReportingUrl.
        /// </summary>
        bool IsWorking(string reportingHostname);

        /// <summary>
        /// Reports whether a logging server is both configured and reachable. Check it before
        /// calling the connection and report queries that depend on it.
        /// </summary>
        bool IsLoggingServerConfiguredAndConnected();

        /// <summary>
        /// Gets the recent connections..
        /// </summary>
        /// <param name="queryDetails">The query details.</param>
        /// <param name="inputQuery">The input query.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Count of connections and enumerator.</returns>
        ConnectionsQueryResult GetConnections(QueryDetails queryDetails, ReportAggregateInput inputQuery, CancellationToken cancellationToken);

        /// <summary>
        /// Get connection search entries
        /// </summary>
        /// <param name="inputQuery"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        ConnectionSearchEntriesQueryResult GetConnectionSearchEntries(ReportAggregateInput inputQuery, CancellationToken cancellationToken);

        /// <summary>
        /// Creates the connections producer.
        /// </summary>
        /// <param name="channelCapacity">The channel capacity.</param>
        /// <param name="inputQuery">Query.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <param name="totalCount">Total query count.</param>
        /// <returns>Producer.</returns>
        ConnectionsAsyncProducer CreateConnectionsProducer(int channelCapacity, ReportAggregateInput inputQuery, CancellationToken cancellationToken, out long totalCount);

        /// <summary>
        /// Reads report data.
        /// </summary>
        /// <param name="inputQuery">The input query.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Data.</returns>
        GetDetailedConnectionLogReportMainResponse GetGeneralConnectionLogReportMain(ReportAggregateInput inputQuery, CancellationToken cancellationToken);

        /// <summary>
        /// Reads report data.
        /// </summary>
        /// <param name="inputQuery">The input query.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Data.</returns>
        GetDetailedConnectionLogReportKpisResponse GetGeneralConnectionLogReportKpis(ReportAggregateInput inputQuery, CancellationToken cancellationToken);

        /// <summary>
        /// Gets detailed connection log XML from SIM Directory
        /// </summary>
        /// <param name="connectionId">Connection Id to get log for</param>
        /// <returns>Detailed connection log</returns>
        Stream GetDetailedConnectionLogXml(string connectionId);

        /// <summary>
        /// Gets rover connections for user
        /// </summary>
        /// <param name="userId">User id</param>
        /// <param name="request">Rover connection query request</param>
        /// <returns>RoverConnection Query resutl</returns>
        RoverConnectionQueryResponse GetRoverConnectionsForUser(int userId, RoverConnectionQueryRequest request, EventTypeGroup eventTypeGroup);

        /// <summary>
        /// Get rover connection summary for user
        /// </summary>
        /// <param name="userId">User id</param>
        /// <param name="userPrivileges">User privileges</param>
        /// <param name="request">Rover connection summary query request</param>
        /// <returns></returns>
        IEnumerable<RoverConnectionQuerySummaryResponseDay> GetRoverConnectionSummaryForUser(
            int userId,
            UserPrivileges userPrivileges,
            RoverConnectionQuerySummaryRequest request);

        /// <summary>
        /// Get all rover connectio for credential on a subscription.
        /// </summary>
        /// <param name="subscriptionId">Subscription identifier</param>
        /// <param name="credentialId">Credential identifier</param>
        /// <param name="userPrivileges">User privileges</param>
        /// <param name="request">Rover connection query request</param>
        /// <returns></returns>
        RoverConnectionQueryResponse GetRoverConnectionsForCredentialOnSubscription(
            string subscriptionId,
            int credentialId,
            UserPrivileges userPrivileges,
            RoverConnectionQueryRequest request);

        /// <summary>
        /// Get Rover connections summary for a credential on subscription
        /// </summary>
        /// <param name="subscriptionId">Subscription identifier</param>
        /// <param name="credentialId">Credential identifier</param>
        /// <param name="userPrivileges">User privileges</param>
        /// <param name="request">Rover connection query request</param>
        /// <returns></returns>
        IEnumerable<RoverConnectionQuerySummaryResponseDay> GetRoverConnectionsSummaryForCredentialOnSubscription(
            string subscriptionId,
            int credentialId,
            UserPrivileges userPrivileges,
            RoverConnectionQuerySummaryRequest request);

        /// <summary>
        /// Gets single rover connection from database.
        /// </summary>
        /// <param name="connectionId">Connection id</param>
        /// <returns></returns>
        RoverConnection GetSingleRoverConnection(string connectionId);

        /// <summary>
        /// Gets rover connection event types
        /// </summary>
        /// <returns>Dictionary - Key is event type id, Value is event type object</returns>
        IDictionary<int, RoverConnectionEventType> GetRoverConnectionEventTypes(string language, EventTypeGroup eventTypeGroup);

        /// <summary>
        /// Gets credential consumption summary for a subscription
        /// </summary>
        /// <param name="subscriptionId">Subscription identifier</param>
        /// <param name="userPrivileges">User privileges</param>
        /// <param name="from">Time span from</param>
        /// <param name="to">Time span to</param>
        /// <returns>Credential consuption summary</returns>
        IDictionary<int, System.TimeSpan> GetCredentialConsumptionSummaryForSubscription(
            string subscriptionId,
            UserPrivileges userPrivileges,
            System.DateTimeOffset from,
            System.DateTimeOffset to);

        /// <summary>
        /// Gets the subscription counter for all active subscriptions and resets them.
        /// </summary>
        IList<SubscriptionQuotaCounterDto> GetAndResetSubscriptionCounters();
    }
}
