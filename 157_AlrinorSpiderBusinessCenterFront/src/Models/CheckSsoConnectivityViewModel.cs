/*
 * Authority URL and client id to test a single sign-on connection against.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class CheckSsoConnectivityViewModel
    {
        public string AuthorityUrl { get; set; }

        public string ClientId { get; set; }
    }
}
