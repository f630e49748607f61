/*
 * Declares two settings audit calls with identical signatures; each records a key's old and new
 * values, and extra defaults to null.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface ISettingsAuditLog
    {
        void LogInfo(LogAction action, string key, string oldValue, string newValue, int createdByUserId, string extra = null);
        void LogXposInfo(LogAction action, string key, string oldValue, string newValue, int createdByUserId, string extra = null);
    }
}
