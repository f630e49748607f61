using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// WCF data item for user login
    /// </summary>
    [DataContract]
    public class UserLogin
    {
        /// <summary>
        /// Gets or sets the user name
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the browser
        /// </summary>
        [DataMember]
        public string Browser { get; set; }

        /// <summary>
        /// Gets or sets the browser version
        /// </summary>
        [DataMember]
        public string BrowserVersion { get; set; }

        /// <summary>
        /// Gets or sets the operating system
        /// </summary>
        [DataMember]
        public string OperatingSystem { get; set; }

        /// <summary>
        /// Gets or sets the operating system version
        /// </summary>
        [DataMember]
        public string OperatingSystemVersion { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [Remember Me] flag is set
        /// </summary>
        [DataMember]
        public bool RememberMe { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is Login via Customer Site. 
        /// </summary>
        [DataMember]
        public bool IsInteractive { get; set; }
    }
}
