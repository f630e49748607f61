/*
 * Ties a client app to a service package and a company, keeping the certificate both as raw bytes
 * and as a thumbprint.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public sealed class SmartRoverDto
    {
        public int Id { get; set; }
        public int ServicePackageId { get; set; }
        public string ClientAppName { get; set; }
        public string Company { get; set; }
        public string CertificateThumbprint { get; set; }
        public byte[] Certificate { get; set; }
    }
}
