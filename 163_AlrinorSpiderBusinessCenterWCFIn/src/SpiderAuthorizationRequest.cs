/*
 * Carries the credentials, product name, authorization type, optional client position and smart
 * rover details sent with a Spider authorization request.
 */
using System.Runtime.Serialization;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Helpers;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SpiderAuthorizationRequest
    {
        [DataMember]
        public string ServicePassword { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// The enum travels as this int; the cast accepts any value, defined or not.
        /// </summary>
        [DataMember]
        public int AuthorizationTypeFlagNumeric
        {
            get { return (int)AuthorizationTypeFlag; }
            set { AuthorizationTypeFlag = (SpiderAuthenticationFlag)value; }
        }

        [IgnoreDataMember]
        public SpiderAuthenticationFlag AuthorizationTypeFlag { get; set; }

        [DataMember]
        public string SecondaryUserId { get; set; }

        /// <summary>
        /// Both coordinates default to 0 when no position is known, so PositionSpecified is what
        /// tells a real position at 0,0 apart from none.
        /// </summary>
        [DataMember]
        public double UserPositionX { get; set; }

        [DataMember]
        public double UserPositionY { get; set; }

        [DataMember]
        public bool PositionSpecified { get; set; }

        [DataMember]
        public string UserAgent { get; set; }

        [DataMember]
        public SBCAuthorizationSmartRoverRequestDto SmartRoverRequest { get; set; }
    }
}
