/*
 * Maps bulk-action details between the WCF contract and the core DTO; each holds an identifier, a
 * set of field values and a preview of changes. Each direction builds a new object and fills its
 * three members. The list and MultipleResult overloads reuse the single-object mapper for each
 * element, and a null input at any level returns null.
 */
using System.Linq;
 
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;
using ServiceModel = Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class BulkActionDetailsExtensions
    {
        public static ServiceModel.BulkActionDetails ToCoreModel(this BulkActionDetails wcfModel)
        {
            if (wcfModel == null)
            {
                return null;
            }

            var m = new ServiceModel.BulkActionDetails();

            m.Id = wcfModel.Id;
            // BulkActionFieldValues is assigned directly with no conversion, so both models must
            // declare compatible types for it, unlike the preview below.
            m.BulkActionFieldValues = wcfModel.BulkActionFieldValues;
            // The preview goes through a ToCoreModel extension for its type instead of a plain
            // copy.
            m.BulkActionChangesPreview = wcfModel.BulkActionChangesPreview.ToCoreModel();

            return m;
        }

        public static System.Collections.Generic.IList<ServiceModel.BulkActionDetails> ToCoreModel(this System.Collections.Generic.IList<BulkActionDetails> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static BulkActionDetails ToWcfModel(this ServiceModel.BulkActionDetails coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var m = new BulkActionDetails();

            m.Id = coreModel.Id;
            m.BulkActionFieldValues = coreModel.BulkActionFieldValues;
            m.BulkActionChangesPreview = coreModel.BulkActionChangesPreview.ToWcfModel();

            return m;
        }

        public static System.Collections.Generic.IList<BulkActionDetails> ToWcfModel(this System.Collections.Generic.IList<ServiceModel.BulkActionDetails> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<BulkActionDetails> ToWcfModel(this CoreModel.MultipleResult<ServiceModel.BulkActionDetails> coreModel)
        {
            // A null Entries is not checked and makes Select throw ArgumentNullException;
            // otherwise the entries come back as an array with TotalCount unchanged.
            return coreModel == null
                       ? null
                       : new MultipleResult<BulkActionDetails>
                       {
                           TotalCount = coreModel.TotalCount,
                           Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                       };
        }
    }
}
