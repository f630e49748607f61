/*
 * Group subscription states Active (1) and Pending (2); zero is unnamed.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public enum GroupSubscriptionStatus
    {
        Active = 1,
        Pending = 2
    }
}
