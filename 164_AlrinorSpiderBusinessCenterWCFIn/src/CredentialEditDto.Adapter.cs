using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>Extension methods for the CredentialEditDtoCore model class</summary>
    public static class CredentialEditDtoExtensions
    {       
        /// <summary>Converts an instance of the CredentialEditDto WCF model to an instance of the corresponding model class</summary>
        /// <param name="wcfModel">CredentialEditDto WCF model</param>
        /// <returns>Corresponding model class</returns>
        public static BusinessCenter.Core.Model.Dtos.CredentialEditDto ToCoreModel(this WCFInterfaces.CredentialEditDto wcfModel)
        {
            // A null edit request maps to null, not to an empty edit.
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new BusinessCenter.Core.Model.Dtos.CredentialEditDto();
            
            coreModel.Id = (System.Int32) wcfModel.Id;
            // Company is assigned directly without conversion, unlike Credential.Company, so both
            // models use the same type for it.
            coreModel.Company = wcfModel.Company;
            // Preferences use their own adapter, which decides what happens on null input.
            coreModel.Preferences = wcfModel.Preferences.ToCoreModel();
            coreModel.EmailAddress = wcfModel.EmailAddress;
            coreModel.UserName = wcfModel.UserName;
            coreModel.Password = wcfModel.Password;
            coreModel.NtripUserName = wcfModel.NtripUserName;
            coreModel.NtripPassword = wcfModel.NtripPassword;
            coreModel.FirstName = wcfModel.FirstName;
            coreModel.LastName = wcfModel.LastName;
            coreModel.JobTitle = wcfModel.JobTitle;
            coreModel.MobilePhone = wcfModel.MobilePhone;
            coreModel.DefaultLanguage = wcfModel.DefaultLanguage;
            // The picture array is shared with the contract object, not copied.
            coreModel.Picture = (System.Byte[]) wcfModel.Picture;
            return coreModel;
        }
        
        /// <summary>Converts a list of the CredentialEditDto WCF model to a list of the corresponding model class</summary>
        /// <param name="wcfModels">List of CredentialEditDto WCF model</param>
        /// <returns>List of model class</returns>
        public static IList<BusinessCenter.Core.Model.Dtos.CredentialEditDto> ToCoreModel(this IList<WCFInterfaces.CredentialEditDto> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Null elements become null entries, keeping the list length.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }
        
        /// <summary>Converts an instancce of the CredentialEditDto model class to an instance of the corresponding WCF model</summary>
        /// <param name="coreModel">CredentialEditDto model class</param>
        /// <returns>Corresponding WCF model</returns>
        public static WCFInterfaces.CredentialEditDto ToWcfModel(this BusinessCenter.Core.Model.Dtos.CredentialEditDto coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new WCFInterfaces.CredentialEditDto();
            
            wcfModel.Id = (System.Int32) coreModel.Id;
            wcfModel.Company = coreModel.Company;
            // Preferences are converted through their adapter, while Company is assigned by
            // reference.
            wcfModel.Preferences = coreModel.Preferences.ToWcfModel();
            wcfModel.EmailAddress = coreModel.EmailAddress;
            wcfModel.UserName = coreModel.UserName;
            wcfModel.Password = coreModel.Password;
            wcfModel.NtripUserName = coreModel.NtripUserName;
            wcfModel.NtripPassword = coreModel.NtripPassword;
            wcfModel.FirstName = coreModel.FirstName;
            wcfModel.LastName = coreModel.LastName;
            wcfModel.JobTitle = coreModel.JobTitle;
            wcfModel.MobilePhone = coreModel.MobilePhone;
            wcfModel.DefaultLanguage = coreModel.DefaultLanguage;
            // The byte array is shared, not copied, so the two models refer to the same picture
            // data.
            wcfModel.Picture = (System.Byte[]) coreModel.Picture;
            return wcfModel;
        }
        /// <summary>Converts a list of the CredentialEditDto model class to a list of the corresponding WCF model</summary>
        /// <param name="coreModels">List of CredentialEditDto model class</param>
        /// <returns>List of WCF model</returns>
        public static IList<WCFInterfaces.CredentialEditDto> ToWcfModel(this IList<BusinessCenter.Core.Model.Dtos.CredentialEditDto> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <param name="coreModel">MultipleResult of CredentialEditDtoCore model class</param>
        public static WCFInterfaces.MultipleResult<WCFInterfaces.CredentialEditDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.CredentialEditDto> coreModel)
        {
            // A null Entries throws from Select; TotalCount is copied without recounting.
            return coreModel == null ? null : new WCFInterfaces.MultipleResult<WCFInterfaces.CredentialEditDto> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
