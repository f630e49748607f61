using Alrinor.Spider.BusinessCenter.Core.Model;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>Extension methods for the ConsolidationResult model class</summary>
    public static class ConsolidationResultExtensions
    {       
        /// <summary>Converts an instance of the ConsolidationResult WCF model to an instance of the corresponding model class</summary>
        /// <param name="wcfModel">ConsolidationResult WCF model</param>
        /// <returns>Corresponding model class</returns>
        public static BusinessCenter.Core.Model.ConsolidationResult ToCoreModel(this WCFInterfaces.ConsolidationResult wcfModel)
        {
            // A null result maps to null, not to a result with empty order lists.
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new BusinessCenter.Core.Model.ConsolidationResult();
            
            // The three arrays are assigned by reference, so the core and contract results share
            // them; a null array stays null instead of becoming empty.
            coreModel.UpdatedOrders = (System.Int32[]) wcfModel.UpdatedOrders;
            coreModel.UnchangedOrders = (System.Int32[]) wcfModel.UnchangedOrders;
            coreModel.FailedOrders = (System.Int32[]) wcfModel.FailedOrders;
            return coreModel;
        }
        
        /// <summary>Converts a list of the ConsolidationResult WCF model to a list of the corresponding model class</summary>
        /// <param name="wcfModels">List of ConsolidationResult WCF model</param>
        /// <returns>List of model class</returns>
        public static IList<BusinessCenter.Core.Model.ConsolidationResult> ToCoreModel(this IList<WCFInterfaces.ConsolidationResult> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Null elements map to null entries, keeping the list length and order.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }
        
        /// <summary>Converts an instancce of the ConsolidationResult model class to an instance of the corresponding WCF model</summary>
        /// <param name="coreModel">ConsolidationResult model class</param>
        /// <returns>Corresponding WCF model</returns>
        public static WCFInterfaces.ConsolidationResult ToWcfModel(this BusinessCenter.Core.Model.ConsolidationResult coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new WCFInterfaces.ConsolidationResult();
            
            // The arrays are shared, not copied, so editing one side's array changes the other.
            wcfModel.UpdatedOrders = (System.Int32[]) coreModel.UpdatedOrders;
            wcfModel.UnchangedOrders = (System.Int32[]) coreModel.UnchangedOrders;
            wcfModel.FailedOrders = (System.Int32[]) coreModel.FailedOrders;
            return wcfModel;
        }
        /// <summary>Converts a list of the ConsolidationResult model class to a list of the corresponding WCF model</summary>
        /// <param name="coreModels">List of ConsolidationResult model class</param>
        /// <returns>List of WCF model</returns>
        public static IList<WCFInterfaces.ConsolidationResult> ToWcfModel(this IList<BusinessCenter.Core.Model.ConsolidationResult> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <param name="coreModel">MultipleResult of ConsolidationResult model class</param>
        public static WCFInterfaces.MultipleResult<WCFInterfaces.ConsolidationResult> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.ConsolidationResult> coreModel)
        {
            // Entries is not checked for null, so a paged result with null Entries throws from
            // Select instead of returning an empty page. TotalCount is copied as is and is not
            // recomputed from Entries.
            return coreModel == null ? null : new WCFInterfaces.MultipleResult<WCFInterfaces.ConsolidationResult> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
