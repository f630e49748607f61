/*
 * Reports the outcome of validating a smart rover certificate, together with the client, company
 * and thumbprint it matched.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SmartRoverCertificateValidationResultDto
    {
        /// <summary>
        /// Only this int is serialized; setting it casts straight to the enum without checking that
        /// the value is defined.
        /// </summary>
        [DataMember]
        public int ValidationResultNumeric
        {
            get { return (int) ValidationResult; }
            set { ValidationResult = (SmartRoverCertificateValidationResultType) value; }
        }

        [IgnoreDataMember]
        public SmartRoverCertificateValidationResultType ValidationResult { get; set; }

        [DataMember]
        public string ClientName { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public string Thumbprint { get; set; }
    }
}
