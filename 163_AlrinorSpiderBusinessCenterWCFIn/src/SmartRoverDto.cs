/*
 * Describes a smart rover client tied to a service package, carrying its certificate bytes
 * alongside the thumbprint string.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SmartRoverDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int ServicePackageId { get; set; }

        [DataMember]
        public string ClientAppName { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string CertificateThumbprint { get; set; }

        /// <summary>
        /// The serializer sends the byte array as base64 text.
        /// </summary>
        [DataMember]
        public byte[] Certificate { get; set; }
    }
}
