using System;

namespace Alrinor.Spider.BusinessCenter.Core.GlobalUtils
{
    
    /// <summary>
    /// The generic and dynamic key with common things
    /// </summary>
    public static class GlobalHelper
    {

        #region General

        public static bool IsLocalAddress(string hostNameOrIp)
        {
            // A null argument throws here.
            hostNameOrIp = hostNameOrIp.ToLower();

            if (hostNameOrIp == "localhost" ||
                hostNameOrIp == "127.0.0.1" ||
                hostNameOrIp == Environment.MachineName.ToLower() ||
                hostNameOrIp == "::1")
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
