using Alrinor.Spider.BusinessCenter.Core.Model;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>Extension methods for the ConsolidationInfo model class</summary>
    public static class ConsolidationInfoExtensions
    {       
        /// <summary>Converts an instance of the ConsolidationInfo WCF model to an instance of the corresponding model class</summary>
        /// <param name="wcfModel">ConsolidationInfo WCF model</param>
        /// <returns>Corresponding model class</returns>
        public static BusinessCenter.Core.Model.ConsolidationInfo ToCoreModel(this WCFInterfaces.ConsolidationInfo wcfModel)
        {
            // A null source maps to null rather than an empty object, so callers can tell an
            // absent request from one with no orders.
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new BusinessCenter.Core.Model.ConsolidationInfo();
            
            // The array reference is assigned, not copied, so both models share the same string
            // array and a change through one shows in the other.
            coreModel.OrderIdsToConsolidate = (System.Int32[]) wcfModel.OrderIdsToConsolidate;
            return coreModel;
        }
        
        /// <summary>Converts a list of the ConsolidationInfo WCF model to a list of the corresponding model class</summary>
        /// <param name="wcfModels">List of ConsolidationInfo WCF model</param>
        /// <returns>List of model class</returns>
        public static IList<BusinessCenter.Core.Model.ConsolidationInfo> ToCoreModel(this IList<WCFInterfaces.ConsolidationInfo> wcfModels)
        {
            // A null list stays null; an empty list yields a new empty list.
            if (wcfModels == null)
            {
                return null;
            }

            // Each null element becomes a null entry, so the result keeps the input's count and
            // order.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }
        
        /// <summary>Converts an instancce of the ConsolidationInfo model class to an instance of the corresponding WCF model</summary>
        /// <param name="coreModel">ConsolidationInfo model class</param>
        /// <returns>Corresponding WCF model</returns>
        public static WCFInterfaces.ConsolidationInfo ToWcfModel(this BusinessCenter.Core.Model.ConsolidationInfo coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new WCFInterfaces.ConsolidationInfo();
            
            // The array is shared with the core model rather than copied.
            wcfModel.OrderIdsToConsolidate = (System.Int32[]) coreModel.OrderIdsToConsolidate;
            return wcfModel;
        }
        /// <summary>Converts a list of the ConsolidationInfo model class to a list of the corresponding WCF model</summary>
        /// <param name="coreModels">List of ConsolidationInfo model class</param>
        /// <returns>List of WCF model</returns>
        public static IList<WCFInterfaces.ConsolidationInfo> ToWcfModel(this IList<BusinessCenter.Core.Model.ConsolidationInfo> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <param name="coreModel">MultipleResult of ConsolidationInfo model class</param>
        public static WCFInterfaces.MultipleResult<WCFInterfaces.ConsolidationInfo> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.ConsolidationInfo> coreModel)
        {
            // Only the outer result is checked for null; a null Entries throws
            // ArgumentNullException from Select. TotalCount is passed through unchanged and may
            // exceed the number of entries on this page.
            return coreModel == null ? null : new WCFInterfaces.MultipleResult<WCFInterfaces.ConsolidationInfo> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
