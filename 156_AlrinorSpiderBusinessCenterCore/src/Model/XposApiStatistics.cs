namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// A set container for Xpos API statistics
    /// </summary>
    public sealed class XposApiStatistics
    {
        /// <summary>
        /// Gets or sets the client application name.
        /// </summary>
        /// <value>
        /// The client application name.
        /// </value>
        public string ClientApplicationName { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [s3 redirect supported].
        /// </summary>
        /// <value>
        /// <c>true</c> if [s3 redirect supported]; otherwise, <c>false</c>.
        /// </value>
        public bool S3RedirectSupported { get; set; }

        /// <summary>
        /// Gets or sets the number of RINEX requests.
        /// </summary>
        /// <value>
        /// Number of RINEX
        /// </value>
        public int RinexRequestsCount { get; set; }

        /// <summary>
        /// Gets or sets the number of VRINEX requests.
        /// </summary>
        /// <value>
        /// Number of VRINEX
        /// </value>
        public int VRinexRequestsCount { get; set; }

        /// <summary>
        /// Gets or sets the number of coordinate computations.
        /// </summary>
        /// <value>
        /// Number of coordinate computation additions
        /// </value>
        public int CoordinateComputationsCount { get; set; }

        /// <summary>
        /// Gets or sets the number of coordinate transformations.
        /// </summary>
        /// <value>
        /// Number of coordinate transformation additions
        /// </value>
        public int CoordinateTransformationsCount { get; set; }

        /// <summary>
        /// Gets or sets the last API version used.
        /// </summary>
        /// <value>
        /// Last API version used
        /// </value>
        public string LastApiVersionUsed { get; set; }
    }
}
