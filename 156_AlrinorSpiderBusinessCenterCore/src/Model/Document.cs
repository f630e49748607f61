/*
 * Stores a named document's raw bytes together with its content type and the id of the creating
 * user.
 */
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class Document
    {
        public int Id { get; set; }

        public DocumentContentType DocumentType { get; set; }

        /// <summary>
        /// Name capped at 256 characters; Content has no size limit here.
        /// </summary>
        [StringLength(256)]
        public string DocumentName { get; set; }

        public byte[] Content { get; set; }

        public int CreatedByUserId { get; set; }
    }
}
