/*
 * Decides whether an XPOS connectivity status counts as a success.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public static class XposConnectivityResultStatusExtensions
    {
        public static bool IsSuccess(this XposConnectivityResultStatus status)
        {
            switch (status)
            {
                case XposConnectivityResultStatus.Success:
                // A connection that is not matched with an application still counts as a success.
                case XposConnectivityResultStatus.NotMachedWithApplication:
                    return true;
                // Any other status, including Failed, returns false.
                default:
                    return false;
            }
        }
    }
}
