/*
 * Declares a single parameterless notification that passes no data.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public interface IUAMAdminNotify
    {
        void SubscriptionsExpired();
    }
}
