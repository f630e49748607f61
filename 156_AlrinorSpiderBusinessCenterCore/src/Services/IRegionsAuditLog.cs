/*
 * Declares one audit call for a region change, taking the action, the region's id, name,
 * description and file name, and the acting user.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface IRegionsAuditLog
    {
        void LogInfo(LogAction action, int regionId, string regionName, string description, string fileName, int createdByUserId);
    }
}
