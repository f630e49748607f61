/*
 * Declares two audit calls, FailedUser and FailedSubscription, each taking the acting user id and
 * nullable dcId and dealerId.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface ILicenseCheckAuditLog
    {
        void FailedUser(int userId, string userName, int actionByUserId, int? dcId, int? dealerId);
        void FailedSubscription(string subscriptionId, int userId, int packageId, int actionByUserId, int? dcId, int? dealerId);
    }
}
