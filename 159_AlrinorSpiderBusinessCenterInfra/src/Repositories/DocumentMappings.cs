/*
 * Copies a document's type, name, content and creator onto a stored document, so an update leaves
 * the stored row's id as it was.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    internal static class DocumentMappings
    {
        /// <summary>
        /// Copies everything but the id.
        /// </summary>
        internal static void Assign(this Document dbDocument, Document document)
        {
            dbDocument.DocumentType = document.DocumentType;
            dbDocument.DocumentName = document.DocumentName;
            dbDocument.Content = document.Content;
            dbDocument.CreatedByUserId = document.CreatedByUserId;
        }
    }
}
