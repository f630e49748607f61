using System.IO;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// DTO that contains all info required for email attachment
    /// </summary>
    [DataContract]
    public class EmailAttachment
    {
        /// <summary>
        /// Content Type of attached file e.g. .png = application/image or .pdf = application/pdf
        /// </summary>
        [DataMember]
        public string ContentType { get; set; }

        /// <summary>
        /// File Name
        /// </summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// Attached file content
        /// </summary>
        [DataMember]
        public byte[] Content { get; set; }
    }

}
