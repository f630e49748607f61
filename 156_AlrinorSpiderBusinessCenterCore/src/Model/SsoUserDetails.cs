/*
 * Carries an SSO link and user name together with access and refresh tokens.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class SsoUserDetails
    {
        public string SsoLink { get; set;}
        public string SsoUserName { get; set;}
        public string AccessToken { get; set;}
        public string RefreshToken { get; set;}
    }
}
