using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Client number and token passed on user login to XPOS
    /// </summary>
    public sealed class XposClientInfo
    {
        /// <summary>
        /// Gets or sets the client application id.
        /// </summary>
        public int ClientApplicationId { get; set; }

        /// <summary>
        /// Gets or sets the api token.
        /// </summary>
        public string ApiToken { get; set; }

        /// <summary>
        /// Gets or sets the client meta data which are passed during login.
        /// </summary>
        public IDictionary<string, string> MetaData { get; set; }
    }
}
