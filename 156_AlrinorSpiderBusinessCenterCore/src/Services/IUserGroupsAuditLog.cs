/*
 * Declares a contract for writing an audit entry that records a user group's fields, the action
 * taken and the user who made it.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface IUserGroupsAuditLog
    {
        void LogInfo(LogAction action, int userGroupId, string name, UserGroupStatus status, string description, bool showGroupInLiveView, int? dealerId, int? distributionChannelId, int createdByUserId);
    }
}
