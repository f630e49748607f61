/*
 * Exposes one public string constant for other code to read.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RealTimeIncognitoUsersData
    {
        public const string IncognitoUsersSecret = "<INCOGNITO_USERS_SECRET>";
    }
}
