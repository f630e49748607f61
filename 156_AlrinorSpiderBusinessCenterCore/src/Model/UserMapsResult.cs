namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// A set container for user default Maps configuration
    /// </summary>
    public sealed class UserMapsResult
    {
        /// <summary>
        /// Gets or sets the SiteMapLayers [XML]
        /// </summary>
        /// <value>
        /// The SiteMapLayers [XML]
        /// </value>
        public string SiteMapLayers { get; set; }

        /// <summary>
        /// Gets or sets the RealTimeLayers [XML]
        /// </summary>
        /// <value>
        /// The RealTimeLayers [XML]
        /// </value>
        public string RealTimeLayers { get; set; }

        /// <summary>
        /// Gets or sets the RealTimeClusterLayers [XML]
        /// </summary>
        /// <value>
        /// The RealTimeClusterLayers [XML]
        /// </value>
        public string RealTimeClusterLayers { get; set; }

        /// <summary>
        /// Gets or sets the RealTimeCellLayers [XML]
        /// </summary>
        /// <value>
        /// The RealTimeCellLayers [XML]
        /// </value>
        public string RealTimeCellLayers { get; set; }

        /// <summary>
        /// Gets or sets the last position of the XPOS
        /// </summary>
        /// <value>
        /// The last position of the XPOS
        /// </value>
        public string LastXposPosition { get; set; }

        /// <summary>
        /// Gets or sets the default maps origin longitude
        /// </summary>
        /// <value>
        /// The default maps origin longitude
        /// </value>
        public double MapOriginLong { get; set; }

        /// <summary>
        /// Gets or sets the default maps origin latitude
        /// </summary>
        /// <value>
        /// The default maps origin latitude
        /// </value>
        public double MapOriginLat { get; set; }

        /// <summary>
        /// Gets or sets the default maps origin zoom
        /// </summary>
        /// <value>
        /// The default maps origin zoom
        /// </value>
        public double MapOriginZoom { get; set; }

        /// <summary>
        /// Gets or sets the satellite map availability as a binary number
        /// bit 0 = MetroScout Halos display enabled
        /// bit 1 = VRS cells display enabled
        /// bit 2 = Precise Network cells display enabled
        /// </summary>
        /// <value>
        /// The satellite map availability as a binary number
        /// </value>
        public SatelliteMapAvailabilityFlags SatelliteMapAvailability { get; set; }
    }
}
