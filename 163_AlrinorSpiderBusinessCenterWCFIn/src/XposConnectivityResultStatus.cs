/*
 * Connectivity statuses: Unknown is -1, and the rest count up from 0.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public enum XposConnectivityResultStatus
    {
        Unknown = -1,
        Success,
        InvalidUsername,
        InvalidCredentials,
        Failed
    }
}
