/*
 * Stores and retrieves Document records through a context opened per call from the base
 * repository, finding each record by its DocumentType rather than by a key. Get returns the first
 * match or null, update and delete act on that first match and do nothing when there is none, and
 * add inserts a new instance. Each write is committed with SaveChanges before the context is
 * disposed.
 */
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Core.Services;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    internal sealed class EFDocumentsRepository : EFBaseRepository, IDocumentsRepository
    {
        public EFDocumentsRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider) : base(
            sbcContextProvider, dateProvider)
        {
        }

        /// <summary>
        /// Returns null when no document has the given type, and the entity is handed back after
        /// its context has been disposed.
        /// </summary>
        Document IDocumentsRepository.GetDocumentByType(DocumentContentType type)
        {
            using (var ctx = this.OpenContext(false))
            {
                var selectedDocument = ctx.Documents.FirstOrDefault(d => d.DocumentType == type);
                return selectedDocument;
            }
        }

        void IDocumentsRepository.UpdateDocument(string language, Document document)
        {
            using (var ctx = this.OpenContext(false))
            {
                // Matching is by type alone, so if several documents share a type only the first
                // one is changed.
                var selectedDocument = ctx.Documents.Where(t => t.DocumentType == document.DocumentType)
                    .FirstOrDefault();

                if (selectedDocument == null)
                {
                    return;
                }

                // Assign is applied to the entity this context tracks, so SaveChanges writes the
                // resulting changes.
                selectedDocument.Assign(document);

                ctx.SaveChanges();
            }
        }

        void IDocumentsRepository.DeleteDocumentByType(DocumentContentType type)
        {
            using (var ctx = this.OpenContext(false))
            {
                var selectedDocument = ctx.Documents.FirstOrDefault(d => d.DocumentType == type);

                if (selectedDocument == null)
                {
                    return;
                }

                ctx.Documents.Remove(selectedDocument);
                ctx.SaveChanges();
            }
        }

        void IDocumentsRepository.AddDocument(string language, Document document)
        {
            using (var ctx = this.OpenContext(false))
            {
                // A new instance is filled from the argument, so the caller's object itself is
                // never added to the context.
                var doc = new Document();
                doc.Assign(document);
                ctx.Documents.Add(doc);
                ctx.SaveChanges();
            }
        }
    }
}
