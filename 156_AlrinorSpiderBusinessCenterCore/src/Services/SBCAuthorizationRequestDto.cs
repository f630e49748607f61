/*
 * Data a rover sends to be authorized: service and user credentials, product name, authentication
 * kind, an optional position and a smart rover part.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// A rover's request to be let onto the correction service.
    /// </summary>
    public class SBCAuthorizationRequestDto
    {
        public string ServicePassword { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ProductName { get; set; }
        public SpiderAuthenticationFlag AuthorizationTypeFlag { get; set; }
        public string SecondaryUserId { get; set; }
        /// <summary>
        /// The doubles default to 0, so PositionSpecified is what tells a real position apart from
        /// none.
        /// </summary>
        public double UserPositionX { get; set; }
        public double UserPositionY { get; set; }
        public bool PositionSpecified { get; set; }
        public string UserAgent { get; set; }
        public SBCAuthorizationSmartRoverRequestDto SmartRoverRequest { get; set; }
    }
}
