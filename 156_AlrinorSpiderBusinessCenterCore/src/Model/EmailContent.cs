/*
 * Describes an email as subject, body and an HTML flag, with an array of attachments each giving
 * content type, file name and bytes.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class EmailAttachment
    {
        public string ContentType { get; set; }

        public string FileName { get; set; }

        public byte[] Content { get; set; }
    }

    public sealed class EmailContent
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public EmailAttachment[] Attachments { get; set; }

        public bool IsHtml { get; set; }
    }
}
