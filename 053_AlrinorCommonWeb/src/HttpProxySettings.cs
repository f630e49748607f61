/*
 * Plain data holder for an HTTP proxy's host, port and credentials; nothing here validates the
 * values.
 */
namespace Alrinor.Common.Web
{
    /// <summary>
    /// Holder for proxy settings
    /// </summary>
    public class HttpProxySettings
    {
        public string HttpProxyHostName { get; set; }

        public int HttpProxyPort { get; set; }

        public string HttpProxyUserName { get; set; }

        public string HttpProxyPassword { get; set; }
    }
}
