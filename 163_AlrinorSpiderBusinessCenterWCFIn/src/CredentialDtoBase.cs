/*
 * Abstract base contract holding credential fields that derived DTOs share. KnownType lets the
 * data contract serializer accept a CredentialEditDto wherever this base type is declared.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    [KnownType(typeof(CredentialEditDto))]
    public abstract class CredentialDtoBase
    {
        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string NtripUserName { get; set; }

        [DataMember]
        public string NtripPassword { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string JobTitle { get; set; }

        [DataMember]
        public string MobilePhone { get; set; }

        // preferences
        [DataMember]
        public string DefaultLanguage { get; set; }

        /// <summary>
        /// Written as byte[] here and Byte[] on Credential; both are the same System.Byte array
        /// type.
        /// </summary>
        [DataMember]
        public byte[] Picture { get; set; }
    }

}
