namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Connection and session data shared by Xpos views without a map.
    /// </summary>
    public class XposViewModelBase
    {
        /// <summary>
        /// Gets or Sets XPos Public Server Url(s)
        /// </summary>
        public string[] XposPublicServerUrls { get; set; }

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
