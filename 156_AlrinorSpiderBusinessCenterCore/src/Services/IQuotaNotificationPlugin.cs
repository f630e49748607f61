/*
 * Declares a callback that receives an order's quota code with its previous and current levels as
 * longs.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface IQuotaNotificationPlugin
    {
        void NotifyQuota(long previuousLevel, long currentLevel, string orderNumber, string quotaCode);
    }
}
