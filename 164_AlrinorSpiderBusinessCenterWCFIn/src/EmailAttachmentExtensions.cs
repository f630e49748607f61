/*
 * Converts email attachments in both directions between the WCF contract type and
 * Core.Model.EmailAttachment, copying ContentType, FileName and Content one to one with no nested
 * conversion. Null maps to null, and lists are rebuilt element by element through the
 * single-object converter. MultipleResult pages keep TotalCount while converting Entries into an
 * array.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class EmailAttachmentExtensions
    {
        /// <summary>
        /// The attachment has no Id, so only these three members are carried. A member added to
        /// either type must be added in both directions.
        /// </summary>
        public static BusinessCenter.Core.Model.EmailAttachment ToCoreModel(this EmailAttachment wcfModel)
        {
            return wcfModel == null
                       ? null
                       : new BusinessCenter.Core.Model.EmailAttachment
                        {
                            ContentType = wcfModel.ContentType,
                            FileName = wcfModel.FileName,
                            Content = wcfModel.Content,
                        };
        }

        public static IList<BusinessCenter.Core.Model.EmailAttachment> ToCoreModel(this IList<EmailAttachment> wcfModels)
        {
            return wcfModels == null
                       ? null
                       : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static EmailAttachment ToWcfModel(this BusinessCenter.Core.Model.EmailAttachment coreModel)
        {
            return coreModel == null
                       ? null
                       : new EmailAttachment
                        {
                            ContentType = coreModel.ContentType,
                            FileName = coreModel.FileName,
                            Content = coreModel.Content,
                        };
        }

        /// <summary>
        /// Returns a new List even for an empty input; only a null list gives null.
        /// </summary>
        public static IList<EmailAttachment> ToWcfModel(this IList<BusinessCenter.Core.Model.EmailAttachment> coreModels)
        {
            return coreModels == null
                       ? null
                       : coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Entries must be set, since Select throws on a null source.
        /// </summary>
        public static MultipleResult<EmailAttachment> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.EmailAttachment> coreModel)
        {
            return coreModel == null
                       ? null
                       : new MultipleResult<EmailAttachment>
                           {
                               TotalCount = coreModel.TotalCount,
                               Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                           };
        }
    }
}
