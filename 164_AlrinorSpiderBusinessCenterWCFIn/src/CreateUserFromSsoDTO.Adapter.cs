using Alrinor.Spider.BusinessCenter.Core.Model;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>Extension methods for the CreateUserFromSso model class</summary>
    public static class CreateUserFromSsoDTOExtensions
    {       
        /// <summary>Converts an instance of the CreateUserFromSso WCF model to an instance of the corresponding model class</summary>
        /// <param name="wcfModel">CreateUserFromSso WCF model</param>
        /// <returns>Corresponding model class</returns>
        public static BusinessCenter.Core.Model.CreateUserFromSsoDTO ToCoreModel(this WCFInterfaces.CreateUserFromSsoDTO wcfModel)
        {
            // A null request maps to null; nothing is validated here, so empty names or passwords
            // pass through unchanged.
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new BusinessCenter.Core.Model.CreateUserFromSsoDTO();
            
            coreModel.SsoNameIdentifier = wcfModel.SsoNameIdentifier;
            coreModel.SsoUserName = wcfModel.SsoUserName;
            // The password is copied as given; this adapter does not hash or check it.
            coreModel.Password = wcfModel.Password;
            coreModel.EmailAddress = wcfModel.EmailAddress;
            coreModel.FirstName = wcfModel.FirstName;
            coreModel.LastName = wcfModel.LastName;
            // Status and Privileges go through their own adapters, so their null handling and
            // mapping rules come from those conversions.
            coreModel.Status = wcfModel.Status.ToCoreModel();
            coreModel.Privileges = wcfModel.Privileges.ToCoreModel();
            coreModel.DistributionChannelId = (System.Int32) wcfModel.DistributionChannelId;
            return coreModel;
        }
        
        /// <summary>Converts a list of the CreateUserFromSso WCF model to a list of the corresponding model class</summary>
        /// <param name="wcfModels">List of CreateUserFromSso WCF model</param>
        /// <returns>List of model class</returns>
        public static IList<BusinessCenter.Core.Model.CreateUserFromSsoDTO> ToCoreModel(this IList<WCFInterfaces.CreateUserFromSsoDTO> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Null elements become null entries, keeping the list length.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }
        
        /// <summary>Converts an instancce of the CreateUserFromSso model class to an instance of the corresponding WCF model</summary>
        /// <param name="coreModel">CreateUserFromSso model class</param>
        /// <returns>Corresponding WCF model</returns>
        public static WCFInterfaces.CreateUserFromSsoDTO ToWcfModel(this BusinessCenter.Core.Model.CreateUserFromSsoDTO coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // The field list must match ToCoreModel above; a field left out in one direction is
            // silently lost on a round trip.
            var wcfModel = new WCFInterfaces.CreateUserFromSsoDTO();
            
            wcfModel.SsoNameIdentifier = coreModel.SsoNameIdentifier;
            wcfModel.SsoUserName = coreModel.SsoUserName;
            wcfModel.Password = coreModel.Password;
            wcfModel.EmailAddress = coreModel.EmailAddress;
            wcfModel.FirstName = coreModel.FirstName;
            wcfModel.LastName = coreModel.LastName;
            wcfModel.Status = coreModel.Status.ToWcfModel();
            wcfModel.Privileges = coreModel.Privileges.ToWcfModel();
            wcfModel.DistributionChannelId = (System.Int32) coreModel.DistributionChannelId;
            return wcfModel;
        }
        /// <summary>Converts a list of the CreateUserFromSso model class to a list of the corresponding WCF model</summary>
        /// <param name="coreModels">List of CreateUserFromSso model class</param>
        /// <returns>List of WCF model</returns>
        public static IList<WCFInterfaces.CreateUserFromSsoDTO> ToWcfModel(this IList<BusinessCenter.Core.Model.CreateUserFromSsoDTO> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <param name="coreModel">MultipleResult of CreateUserFromSso model class</param>
        public static WCFInterfaces.MultipleResult<WCFInterfaces.CreateUserFromSsoDTO> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.CreateUserFromSsoDTO> coreModel)
        {
            // A null Entries throws from Select; TotalCount is copied without recounting.
            return coreModel == null ? null : new WCFInterfaces.MultipleResult<WCFInterfaces.CreateUserFromSsoDTO> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
