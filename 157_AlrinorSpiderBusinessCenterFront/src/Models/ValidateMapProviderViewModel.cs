/*
 * Holds a map provider mode, URL, username, password and digest-authentication flag as one
 * bindable set of values.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class ValidateMapProviderViewModel
    {
        public string MapProviderMode { get; set; }
        public string MapProviderUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool DigestAuth { get; set; }
    }
}
