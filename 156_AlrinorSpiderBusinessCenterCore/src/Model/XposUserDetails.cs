namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Xpos User Details
    /// </summary>
    public class XposUserDetails
    {
        /// <summary>
        /// Gets or sets the number of coordinate computations.
        /// </summary>
        /// <value>
        /// The number of coordinate computations.
        /// </value>
        public int NumberOfCoordinateComputations { get; set; }

        /// <summary>
        /// Gets or sets the number of RINEX data requests.
        /// </summary>
        /// <value>
        /// The number of RINEX data requests.
        /// </value>
        public int NumberOfRinexDataRequests { get; set; }

        /// <summary>
        /// Gets or sets the number of coordinate transformations.
        /// </summary>
        /// <value>
        /// The number of coordinate transformations.
        /// </value>
        public int NumberOfCoordinateTransformations { get; set; }

        /// <summary>
        /// Gets or sets the number of virtual RINEX requests.
        /// </summary>
        /// <value>
        /// The number of virtual RINEX requests.
        /// </value>
        public int NumberOfVirtualRinexRequests { get; set; }
    }
}
