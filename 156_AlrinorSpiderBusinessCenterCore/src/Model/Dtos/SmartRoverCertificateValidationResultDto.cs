/*
 * Returns a certificate validation outcome together with the client name, company name and
 * certificate thumbprint it concerns.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public sealed class SmartRoverCertificateValidationResultDto
    {
        public SmartRoverCertificateValidationResultType ValidationResult { get; set; }
        public string ClientName { get; set; }
        public string CompanyName { get; set; }
        public string Thumbprint { get; set; }
    }
}
