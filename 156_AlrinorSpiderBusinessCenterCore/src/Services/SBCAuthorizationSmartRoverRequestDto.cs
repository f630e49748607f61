namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// Handshake data that a smart rover sends with its authorization request.
    /// </summary>
    public class SBCAuthorizationSmartRoverRequestDto
    {
        public string Nonce { get; set; }
        public string Certificate { get; set; }
    }
}
