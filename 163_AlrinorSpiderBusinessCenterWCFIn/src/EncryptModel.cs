using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// The input data to the GenerateUserEncryptId API
    /// </summary>
    [DataContract]
    public class EncryptModel
    {
        /// <summary>
        ///  UserName of the credential
        /// </summary>
        [DataMember]
        public string Account { get; set; }

        /// <summary>
        /// Specifies whether the User had accepted the Terms and Conditions.
        /// </summary>
        [DataMember]
        public bool TOC { get; set; }

    }
}
