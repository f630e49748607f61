/*
 * Identifies a site by its site id, site server id and network server host name, and carries its
 * fixed flag.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class LiveViewSiteStatusUpdateInfo
    {
        public uint SiteId { get; set; }

        public uint SiteServerId { get; set; }

        public string NetworkServerHostName { get; set; }

        public bool IsFixed { get; set; }
    }
}
