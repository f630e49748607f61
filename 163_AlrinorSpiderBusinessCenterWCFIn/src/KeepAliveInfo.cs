/*
 * Plain holder with no data-contract attributes for a running flag, a connection id, an address
 * and a product Version.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public class KeepAliveInfo
    {
        public bool Running { get; set; }

        public string ConnectionId { get; set; }

        public string Address { get; set; }

        public Version ProductVersion { get; set; }
    }
}
