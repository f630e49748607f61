
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Same Xpos connection data as XposViewModelBase, but built on the map base because classes
    /// cannot inherit both.
    /// </summary>
    public abstract class XposViewModelBaseWithMap : MapViewModelBase
    {
        /// <summary>
        /// Gets or Sets XPos Public Server Url(s)
        /// </summary>
        public string[] XposPublicServerUrls { get; set; }

        /// <summary>
        /// Timestamp of the last map zoom change.
        /// </summary>
        public long MapZoomLastUpdate { get; set; }

        /// <summary>
        /// Gets or Sets SBCSessionToken
        /// </summary>
        public string SBCSessionToken { get; set; }

        /// <summary>
        /// Gets or sets the ApiToken
        /// </summary>
        public string ApiToken { get; set; }
        /// <summary>
		/// Gets or Sets XposConnectionId
		/// </summary>
		public string XposConnectionId { get; set; }

    }
}
