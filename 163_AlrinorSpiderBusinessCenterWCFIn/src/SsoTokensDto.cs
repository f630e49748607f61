/*
 * Returns single sign-on access and refresh tokens with a link and the user's SSO status.
 */
using System.Runtime.Serialization;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Helpers;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SsoTokensDto
    {
        [DataMember]
        public string SsoLink { get; set; }

        [DataMember]
        public string AccessToken { get; set; }

        [DataMember]
        public string RefreshToken { get; set; }

        /// <summary>
        /// The status travels as an int; casting it back accepts any value without checking the
        /// enum.
        /// </summary>
        [DataMember]
        public int SsoUserStatusNumeric
        {
            get { return (int)SsoUserStatus; }
            set { SsoUserStatus = (SsoUserStatus) value; }
        }

        [IgnoreDataMember]
        public SsoUserStatus SsoUserStatus { get; set; }
    }
}
