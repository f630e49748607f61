/*
 * Converts bulk-action field changes between the WCF contract and the core DTO, in both
 * directions; each change holds a technical and a display field name plus an old and a new value.
 * Here the ServiceModel alias names the Dtos namespace, while CoreModel names the namespace that
 * holds MultipleResult. The single-object mappers copy the four values, the list overloads map
 * each element, and null input yields null.
 */
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;
using ServiceModel = Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class BulkActionChangesExtensions
    {
        public static ServiceModel.BulkActionChanges ToCoreModel(this BulkActionChanges wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            var m = new ServiceModel.BulkActionChanges();

            // All four values are copied without conversion, so the WCF and DTO sides must declare
            // compatible types for each.
            m.TechnicalFieldName = wcfModel.TechnicalFieldName;
            m.DisplayFieldName = wcfModel.DisplayFieldName;
            m.OldValue = wcfModel.OldValue;
            m.NewValue = wcfModel.NewValue;

            return m;
        }

        public static System.Collections.Generic.IList<ServiceModel.BulkActionChanges> ToCoreModel(this System.Collections.Generic.IList<BulkActionChanges> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static BulkActionChanges ToWcfModel(this ServiceModel.BulkActionChanges coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var m = new BulkActionChanges();

            m.TechnicalFieldName = coreModel.TechnicalFieldName;
            m.DisplayFieldName = coreModel.DisplayFieldName;
            m.OldValue = coreModel.OldValue;
            m.NewValue = coreModel.NewValue;

            return m;
        }

        public static System.Collections.Generic.IList<BulkActionChanges> ToWcfModel(this System.Collections.Generic.IList<ServiceModel.BulkActionChanges> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // Creates a new List in the same order, and a null element becomes null.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<BulkActionChanges> ToWcfModel(this CoreModel.MultipleResult<ServiceModel.BulkActionChanges> coreModel)
        {
            // Returns null only when the result itself is null; a null Entries inside it makes
            // Select throw ArgumentNullException.
            return coreModel == null
                       ? null
                       : new MultipleResult<BulkActionChanges>
                       {
                           TotalCount = coreModel.TotalCount,
                           Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                       };
        }
    }
}
