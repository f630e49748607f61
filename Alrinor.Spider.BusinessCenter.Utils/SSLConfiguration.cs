namespace Alrinor.Spider.BusinessCenter.Utils
{
    /// <summary>
    /// Whether the web endpoints are served over HTTPS; off unless the host turns it on.
    /// </summary>
    public sealed class SSLConfiguration
    {
        public static SSLConfiguration Instance { get; } = new SSLConfiguration();

        public bool IsSslEnabled { get; set; }
    }
}
