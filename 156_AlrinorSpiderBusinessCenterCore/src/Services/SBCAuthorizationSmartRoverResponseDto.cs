namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// Handshake answer for a smart rover.
    /// </summary>
    public class SBCAuthorizationSmartRoverResponseDto
    {
        public string ErrorReason { get; set; }
        public string SmartRoverType { get; set; }
        public string Nonce { get; set; }
        public string Certificate { get; set; }
        public string Signature { get; set; }
    }
}
