/*
 * Converts DocumentContentType between the WCF and Core enums by an explicit cast of the
 * underlying value, so the two enums must use the same numbers for the same meaning. A value with
 * no named member in the target is kept as its raw number. Enums are value types, so the single
 * conversions have no null case; only the list overloads check for null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class DocumentContentTypeExtensions
    {
        public static BusinessCenter.Core.Model.DocumentContentType ToCoreModel(this DocumentContentType wcfModel)
        {
            return (BusinessCenter.Core.Model.DocumentContentType)wcfModel;
        }

        public static IList<BusinessCenter.Core.Model.DocumentContentType> ToCoreModel(this IList<DocumentContentType> wcfModels)
        {
            return wcfModels == null
                       ? null
                       : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static DocumentContentType ToWcfModel(this BusinessCenter.Core.Model.DocumentContentType coreModel)
        {
            return (DocumentContentType)coreModel;
        }

        public static IList<DocumentContentType> ToWcfModel(this IList<BusinessCenter.Core.Model.DocumentContentType> coreModels)
        {
            return coreModels == null
                       ? null
                       : coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
