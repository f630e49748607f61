/*
 * Two status enums whose members start at 1, so the zero default matches no named member.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public enum GroupSubscriptionStatus
    {
        Active = 1,
        Pending = 2,
        Activated = 3
    }

    public enum HasSubscriptionStatus
    {
        None = 1,
        ExpiredOrExceeded = 2,
        Active = 3,
        Issued = 4,
        Valid = 5
    }
}
