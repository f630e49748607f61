/*
 * Host and port to test; Port is nullable, so it can be left unset.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class CheckConnectivityViewModel
    {
        public string Hostname { get; set; }
        public int? Port { get; set; }
    }
}
