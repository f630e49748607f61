using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Document to be accessed via server
    /// </summary>
    [DataContract]
    public class Document
    {
        /// <summary>
        /// Unique ID of creating document
        /// </summary>
        [DataMember]
        public int Id { get; set; }
        /// <summary>
        /// Numeric value that identifies document type with <see cref="DocumentContentType"/> enumeration
        /// </summary>
        [DataMember]
        public int DocumentTypeNumeric
        {
            // Any int casts to DocumentContentType here, including values with no named member.
            get { return (int)DocumentType; }
            set { DocumentType = (DocumentContentType)value; }
        }
        /// <summary>
        /// Identifies document type with <see cref="DocumentContentType"/> enumeration
        /// </summary>
        [IgnoreDataMember]
        public DocumentContentType DocumentType { get; set; }

        /// <summary>
        /// Document Name
        /// </summary>
        [DataMember]
        public string DocumentName { get; set; }
        /// <summary>
        /// Document Content
        /// </summary>
        [DataMember]
        public byte[] Content { get; set; }
        /// <summary>
        /// Unique ID of creating subject (<see cref="Credential.Id"/> or <see cref="EnterpriseConsumer"/>)
        /// </summary>
        [DataMember]
        public int CreatedByUserId { get; set; }
    }
}
