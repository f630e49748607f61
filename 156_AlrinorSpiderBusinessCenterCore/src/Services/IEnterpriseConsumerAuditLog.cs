/*
 * Declares one audit call for an enterprise consumer action; dcId and dealerId are nullable.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface IEnterpriseConsumerAuditLog
    {
        void LogInfo(LogAction action, int actionByUserId, string subscriptionId, string consumerName, int? dcId, int? dealerId);
    }
}
