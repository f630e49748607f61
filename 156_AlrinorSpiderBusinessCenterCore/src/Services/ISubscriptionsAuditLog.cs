/*
 * Declares the subscription audit log. LogInfo records one subscription's full state for an
 * action, using nullable fields for absent values, and LogMaintenanceEvent records only a count of
 * records.
 */
using System;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface ISubscriptionsAuditLog
    {
        void LogInfo(LogAction action, int createdByUserId, string subscriptionId, int subscriptionOwnerId, int packageId, DateTime? expiryDate, SubscriptionStatus status, bool isAutoSubscription, int? groupId, string company, int? dcId, int? dealerId, long? transferredQuota, bool isEs);

        void LogMaintenanceEvent(LogAction action, int createdByUserId, int numberOfRecords);
    }
}
