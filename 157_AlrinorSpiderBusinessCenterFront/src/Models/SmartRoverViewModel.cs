/*
 * Describes one SmartRover client entry: row number, ids, app name, company, and a certificate
 * given both as a thumbprint and as Base64 text.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class SmartRoverViewModel
    {
        public int SNo { get; set; }

        public int Id { get; set; }
        public int ServicePackageId { get; set; }

        public string ClientAppName { get; set; }

        public string Company { get; set; }

        public string CertificateThumbprint { get; set; }

        public string CertificateBase64 { get; set; }
    }
}
