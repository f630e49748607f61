/*
 * Declares one audit call for group subscription changes, taking the acting user, subscription,
 * group, package and status, with nullable dcId and dealerId.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface IGroupSubscriptionsAuditLog
    {
        void LogGroupSubscriptionInfo(LogAction action, int createdByUserId, string subscriptionId,
            int groupId, int packageId, GroupSubscriptionStatus status, int? dcId, int? dealerId);
    }
}
