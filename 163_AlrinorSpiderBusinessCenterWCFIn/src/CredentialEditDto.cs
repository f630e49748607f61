using System.Runtime.Serialization;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Adds the id and preferences needed to edit an existing credential.
    /// </summary>
    [DataContract]
    public class CredentialEditDto : CredentialDtoBase
    {
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// A plain company name, unlike Credential.Company, which is a full object.
        /// </summary>
        [DataMember]
        public string Company { get; set; }

        /// <summary>
        /// User preferences are user specific -> they are never relevant in ...ReferenceData() DTOs
        /// </summary>
        [DataMember]
        public UserPreferenceDto Preferences { get; set; }

    }
}
