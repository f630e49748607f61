/*
 * Carries an SSO link, access and refresh tokens, and the user's SSO status.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class SsoTokensDto
    {
        public string SsoLink { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; } 
        public SsoUserStatus SsoUserStatus { get; set; }
    }
}
