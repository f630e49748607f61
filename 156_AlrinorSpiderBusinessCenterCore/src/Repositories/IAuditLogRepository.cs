/*
 * Reads audit data: monthly subscription-activation counts keyed by string for a given log size,
 * and audit log entries filtered by the caller's credentials and query details.
 */
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Services;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface IAuditLogRepository
    {
        /// <summary>
        /// Gets the monthly details about subscriptions created
        /// </summary>
        IDictionary<string, int> GetSubscriptionActivationsCountFromMonths(LogSizeStatus logSize);

        /// <summary>
        /// The audit facade is passed in on each call instead of being held by the repository.
        /// </summary>
        AuditLogEntries GetAuditLogEntries(
            UserCredentials userCredentials,
            QueryDetails queryDetails,
            ISBCToAuditFacade facade);
    }
}
