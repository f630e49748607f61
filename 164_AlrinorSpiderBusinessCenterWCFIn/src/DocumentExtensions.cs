/*
 * Converts documents in both directions between the WCF contract type and Core.Model.Document, for
 * single objects, lists and MultipleResult pages. The single conversions return null for null and
 * send DocumentType through its own extension converter. They assign Id, DocumentName, Content and
 * CreatedByUserId directly. The list and page overloads apply that conversion to each element.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class DocumentExtensions
    {
        /// <summary>
        /// DocumentType is the only member that is converted. Every other member must have a
        /// compatible type on both sides for this initializer to compile.
        /// </summary>
        public static BusinessCenter.Core.Model.Document ToCoreModel(this Document wcfModel)
        {
            return wcfModel == null
                       ? null
                       : new BusinessCenter.Core.Model.Document
                         {
                           Id = wcfModel.Id, 
                           DocumentType = wcfModel.DocumentType.ToCoreModel(), 
                           DocumentName = wcfModel.DocumentName, 
                           Content = wcfModel.Content,
                           CreatedByUserId = wcfModel.CreatedByUserId
                         };
        }

        /// <summary>
        /// Null elements stay null because each one goes through the single-document overload.
        /// </summary>
        public static IList<BusinessCenter.Core.Model.Document> ToCoreModel(this IList<Document> wcfModels)
        {
            return wcfModels == null
                       ? null
                       : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static Document ToWcfModel(this BusinessCenter.Core.Model.Document coreModel)
        {
            return coreModel == null
                       ? null
                       : new Document
                         {
                           Id = coreModel.Id, 
                           DocumentType = coreModel.DocumentType.ToWcfModel(), 
                           DocumentName = coreModel.DocumentName, 
                           Content = coreModel.Content,
                           CreatedByUserId = coreModel.CreatedByUserId
                         };
        }

        public static IList<Document> ToWcfModel(this IList<BusinessCenter.Core.Model.Document> coreModels)
        {
            return coreModels == null
                       ? null
                       : coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Entries becomes an array while TotalCount is taken unchanged, so a page of 10 entries
        /// can report a TotalCount of 250. Entries itself must not be null.
        /// </summary>
        public static MultipleResult<Document> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Document> coreModel)
        {
            return coreModel == null
                       ? null
                       : new MultipleResult<Document>
                             {
                                     TotalCount = coreModel.TotalCount, 
                                     Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(), 
                             };
        }
    }
}
