using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with documents.
    /// </summary>
    public interface IDocumentsRepository
    {
        /// <summary>
        /// Gets the document by it's type.
        /// </summary>
        /// <param name="type">Type.</param>
        Document GetDocumentByType(DocumentContentType type);

        /// <summary>
        /// Updates document.
        /// </summary>
        /// <param name="language">Language.</param>
        /// <param name="document">Document.</param>
        void UpdateDocument(string language, Document document);

        /// <summary>
        /// Deletes document by type.
        /// </summary>
        /// <param name="type">Document type.</param>
        void DeleteDocumentByType(DocumentContentType type);

        /// <summary>
        /// Adds new document.
        /// </summary>
        /// <param name="language">Language.</param>
        /// <param name="document">Document.</param>
        void AddDocument(string language, Document document);
    }
}
