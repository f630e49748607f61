/*
 * Declares a contract for user audit entries: one method records a full snapshot of a user's
 * fields with an action, the other records a connection-logging switch.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface IUsersAuditLog
    {
        void LogInfo(LogAction action, int userId, string userName, string firstName, string lastName, string emailAddress, string dialInAuthentication,
                        string hostAddress, UserStatus status, UserPrivileges privileges, string gpuid1, string gpuid2, int companyId, int createdByUserId, int? dcId, int? dealerId, int maxSimConn);
        
        /// <summary>
        /// isEnablingFeature tells which way the disable-connection-logging setting was switched
        /// for the user.
        /// </summary>
        void LogDisableConnectionLoggingChange(int userId, string userName, int actionByUserId, int? dcId, int? dealerId, bool isEnablingFeature);
    }
}
