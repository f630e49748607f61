using System;

namespace Alrinor.Sprout.Service.Contracts.GnssInternetDownload
{
    /// <summary>
    /// A GNSS data file to download: its kind (e.g. navigation, ephemeris) and address.
    /// </summary>
    public class GNSSDownloadItem
    {
        public string Kind { get; set; }

        public Uri Uri { get; set; }
    }
}
