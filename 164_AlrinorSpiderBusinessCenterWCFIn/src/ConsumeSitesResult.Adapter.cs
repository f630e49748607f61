using Alrinor.Spider.BusinessCenter.Core.Model;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>Extension methods for the ConsumeSitesResult model class</summary>
    public static class ConsumeSitesResultExtensions
    {       
        /// <summary>Converts an instance of the ConsumeSitesResult WCF model to an instance of the corresponding model class</summary>
        /// <param name="wcfModel">ConsumeSitesResult WCF model</param>
        /// <returns>Corresponding model class</returns>
        public static BusinessCenter.Core.Model.ConsumeSitesResult ToCoreModel(this WCFInterfaces.ConsumeSitesResult wcfModel)
        {
            // A null result maps to null, so callers must check for null before reading IsOk.
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new BusinessCenter.Core.Model.ConsumeSitesResult();
            
            // IsOk and the Has...Api flags are copied without a cast, while the count and the
            // Is...Available and Is...Enabled flags go through explicit casts. If a source
            // property is a nullable type, the cast throws InvalidOperationException when it holds
            // no value.
            coreModel.IsOk = wcfModel.IsOk;
            // The count is copied unchanged; no range check is done here, so zero or negative
            // values pass through.
            coreModel.AvailableSitesCount = (System.Int32) wcfModel.AvailableSitesCount;
            coreModel.IsRinexAvailable = (System.Boolean) wcfModel.IsRinexAvailable;
            coreModel.IsComputationAvailable = (System.Boolean) wcfModel.IsComputationAvailable;
            coreModel.IsRinexEnabled = (System.Boolean) wcfModel.IsRinexEnabled;
            coreModel.IsComputationEnabled = (System.Boolean) wcfModel.IsComputationEnabled;
            // For each feature, the Available, Enabled and Api flags are separate values copied
            // one by one; none is derived from another here.
            coreModel.HasComputationApi = wcfModel.HasComputationApi;
            coreModel.HasRinexApi = wcfModel.HasRinexApi;
            coreModel.IsTransformationAvailable = (System.Boolean) wcfModel.IsTransformationAvailable;
            coreModel.IsTransformationEnabled = (System.Boolean) wcfModel.IsTransformationEnabled;
            coreModel.HasTransformationApi = wcfModel.HasTransformationApi;
            coreModel.IsVirtualRinexAvailable = (System.Boolean) wcfModel.IsVirtualRinexAvailable;
            coreModel.IsVirtualRinexEnabled = (System.Boolean) wcfModel.IsVirtualRinexEnabled;
            coreModel.HasVirtualRinexApi = wcfModel.HasVirtualRinexApi;
            coreModel.IsQCIntegrationAvailable = (System.Boolean) wcfModel.IsQCIntegrationAvailable;
            coreModel.IsQCIntegrationEnabled = (System.Boolean) wcfModel.IsQCIntegrationEnabled;
            coreModel.HasQCIntegrationApi = wcfModel.HasQCIntegrationApi;
            return coreModel;
        }
        
        /// <summary>Converts a list of the ConsumeSitesResult WCF model to a list of the corresponding model class</summary>
        /// <param name="wcfModels">List of ConsumeSitesResult WCF model</param>
        /// <returns>List of model class</returns>
        public static IList<BusinessCenter.Core.Model.ConsumeSitesResult> ToCoreModel(this IList<WCFInterfaces.ConsumeSitesResult> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Null elements become null entries, keeping the list length.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }
        
        /// <summary>Converts an instancce of the ConsumeSitesResult model class to an instance of the corresponding WCF model</summary>
        /// <param name="coreModel">ConsumeSitesResult model class</param>
        /// <returns>Corresponding WCF model</returns>
        public static WCFInterfaces.ConsumeSitesResult ToWcfModel(this BusinessCenter.Core.Model.ConsumeSitesResult coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new WCFInterfaces.ConsumeSitesResult();
            
            // Every field added to the contract must also be added in ToCoreModel above, or it is
            // silently dropped in one direction.
            wcfModel.IsOk = coreModel.IsOk;
            wcfModel.AvailableSitesCount = (System.Int32) coreModel.AvailableSitesCount;
            wcfModel.IsRinexAvailable = (System.Boolean) coreModel.IsRinexAvailable;
            wcfModel.IsComputationAvailable = (System.Boolean) coreModel.IsComputationAvailable;
            wcfModel.IsRinexEnabled = (System.Boolean) coreModel.IsRinexEnabled;
            wcfModel.IsComputationEnabled = (System.Boolean) coreModel.IsComputationEnabled;
            wcfModel.HasComputationApi = coreModel.HasComputationApi;
            wcfModel.HasRinexApi = coreModel.HasRinexApi;
            wcfModel.IsTransformationAvailable = (System.Boolean) coreModel.IsTransformationAvailable;
            wcfModel.IsTransformationEnabled = (System.Boolean) coreModel.IsTransformationEnabled;
            wcfModel.HasTransformationApi = coreModel.HasTransformationApi;
            wcfModel.IsVirtualRinexAvailable = (System.Boolean) coreModel.IsVirtualRinexAvailable;
            wcfModel.IsVirtualRinexEnabled = (System.Boolean) coreModel.IsVirtualRinexEnabled;
            wcfModel.HasVirtualRinexApi = coreModel.HasVirtualRinexApi;
            wcfModel.IsQCIntegrationAvailable = (System.Boolean) coreModel.IsQCIntegrationAvailable;
            wcfModel.IsQCIntegrationEnabled = (System.Boolean) coreModel.IsQCIntegrationEnabled;
            wcfModel.HasQCIntegrationApi = coreModel.HasQCIntegrationApi;
            return wcfModel;
        }
        /// <summary>Converts a list of the ConsumeSitesResult model class to a list of the corresponding WCF model</summary>
        /// <param name="coreModels">List of ConsumeSitesResult model class</param>
        /// <returns>List of WCF model</returns>
        public static IList<WCFInterfaces.ConsumeSitesResult> ToWcfModel(this IList<BusinessCenter.Core.Model.ConsumeSitesResult> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <param name="coreModel">MultipleResult of ConsumeSitesResult model class</param>
        public static WCFInterfaces.MultipleResult<WCFInterfaces.ConsumeSitesResult> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.ConsumeSitesResult> coreModel)
        {
            // A null Entries throws from Select. TotalCount is copied as is and is not recounted
            // from Entries.
            return coreModel == null ? null : new WCFInterfaces.MultipleResult<WCFInterfaces.ConsumeSitesResult> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
