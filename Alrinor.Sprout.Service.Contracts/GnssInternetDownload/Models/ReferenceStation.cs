namespace Alrinor.Sprout.Service.Contracts.GnssInternetDownload.Models
{
    /// <summary>
    /// A reference station record of the GNSS data download service; latitude and longitude in degrees.
    /// </summary>
    public class ReferenceStation
    {
        public string DataProvider { get; set; }

        public string Name { get; set; }

        public string StationId { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double? Altitude { get; set; }

        /// <summary>
        /// The sampling interval in seconds.
        /// </summary>
        public double SamplingRate { get; set; }
    }
}
