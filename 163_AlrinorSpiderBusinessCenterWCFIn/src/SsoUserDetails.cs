/*
 * Holds an SSO user's name and link with the access and refresh tokens issued for that user.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SsoUserDetails
    {
        [DataMember]
        public string SsoLink { get; set; }

        [DataMember]
        public string SsoUserName { get; set; }

        [DataMember]
        public string AccessToken { get; set; }

        [DataMember]
        public string RefreshToken { get; set; }
    }
}
