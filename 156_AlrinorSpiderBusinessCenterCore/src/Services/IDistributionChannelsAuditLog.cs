/*
 * Declares one audit call for a distribution channel change, taking the action, the channel's
 * details, a company id and the modifying user.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface IDistributionChannelsAuditLog
    {
        void LogInfo(LogAction action, int distributionChannelId, string name, string description, int companyId,
            string mail, string hotLine, int modifiedBy);
    }
}
