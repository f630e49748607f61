using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// Authorizes product access and validates smart rover certificates.
    /// </summary>
    public interface IAuthorizationService
    {
        /// <summary>
        /// Checks whether the requesting user may use the product in the request.
        /// </summary>
        SBCAuthorizationResponseDto AuthorizeUserForProduct(SBCAuthorizationRequestDto authorizationRequest);
        /// <summary>
        /// Validates the smartrover certificate.
        /// </summary>
        /// <param name="certificate">The smart rover certificate.</param>
        /// <returns>Returns the company where the user who owns the certificate belongs</returns>
        SmartRoverCertificateValidationResultDto ValidateSmartRoverCertificate(byte[] certificate);
    }
}
