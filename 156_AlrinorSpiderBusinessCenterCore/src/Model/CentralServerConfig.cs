namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Server-wide settings; the time zone is given both as an IANA name and as a Windows id.
    /// </summary>
    public class CentralServerConfig
    {
        public bool HasPublishedServicePackagesToShop { get; set; }
        public string IanaTimeZoneName { get; set; }
        public string WindowsTimeZoneId { get; set; }
    }
}
