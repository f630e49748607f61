using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Client application registered for a service package and identified by its client
    /// certificate.
    /// </summary>
    public class SmartRovers
    {
        /// <summary>
        /// Primary key of the registration.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Gets or sets the identifier for the associated service package.
        /// </summary>
        [Required]
        public int ServicePackageId { get; set; }
        /// <summary>
        /// Name of the client application that has registered and has sbc client certificate for server connections.
        /// </summary>
        [Required, StringLength(256)]
        public string ClientAppName { get; set; }
        /// <summary>
        /// Company name of the client application.
        /// </summary>
        [Required, StringLength(256)]
        public string Company { get; set; }
        /// <summary>
        /// Client certificate thumbprint.
        /// </summary>
        [Required, StringLength(256)]
        public string CertificateThumbprint { get; set; }
        /// <summary>
        /// Client certificate in DER encoded binary, X.509 format stored as raw bytes.
        /// (Without private key).
        /// </summary>
        [Required]
        public byte[] Certificate { get; set; }
    }
}
