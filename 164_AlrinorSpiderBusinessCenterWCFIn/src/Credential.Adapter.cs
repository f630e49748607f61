using Alrinor.Spider.BusinessCenter.Core.Model;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>Extension methods for the Credential model class</summary>
    public static class CredentialExtensions
    {       
        /// <summary>Converts an instance of the Credential WCF model to an instance of the corresponding model class</summary>
        /// <param name="wcfModel">Credential WCF model</param>
        /// <returns>Corresponding model class</returns>
        public static BusinessCenter.Core.Model.Credential ToCoreModel(this WCFInterfaces.Credential wcfModel)
        {
            // A null credential maps to null, not to an empty credential.
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new BusinessCenter.Core.Model.Credential();
            
            // The login dates stay nullable, so they pass through empty.
            coreModel.Id = (System.Int32) wcfModel.Id;
            coreModel.UserName = wcfModel.UserName;
            coreModel.Password = wcfModel.Password;
            coreModel.NtripUserName = wcfModel.NtripUserName;
            coreModel.NtripPassword = wcfModel.NtripPassword;
            coreModel.FirstName = wcfModel.FirstName;
            coreModel.LastName = wcfModel.LastName;
            coreModel.JobTitle = wcfModel.JobTitle;
            coreModel.MobilePhone = wcfModel.MobilePhone;
            coreModel.EmailAddress = wcfModel.EmailAddress;
            coreModel.CompanyId = (System.Int32) wcfModel.CompanyId;
            // Company is converted separately from CompanyId, and nothing here checks that the two
            // refer to the same company.
            coreModel.Company = wcfModel.Company.ToCoreModel();
            coreModel.LastFailedLogin = (System.DateTime?) wcfModel.LastFailedLogin;
            coreModel.LastSuccessfulLogin = (System.DateTime?) wcfModel.LastSuccessfulLogin;
            coreModel.UnlockDate = (System.DateTime?) wcfModel.UnlockDate;
            // The failed login count is copied unchanged, alongside LastFailedLogin and
            // UnlockDate; no lockout rule is applied in this conversion.
            coreModel.FailedLoginCount = (System.Int32) wcfModel.FailedLoginCount;
            coreModel.CredentialType = wcfModel.CredentialType.ToCoreModel();
            coreModel.DefaultLanguage = wcfModel.DefaultLanguage;
            // The picture bytes are assigned by reference, so both models share one array.
            coreModel.Picture = (System.Byte[]) wcfModel.Picture;
            coreModel.LastKnownSessionToken = wcfModel.LastKnownSessionToken;
            // SsoUserDetails, SsoStatus and CredentialType use their own adapters, which decide
            // what happens on null input.
            coreModel.SsoUserDetails = wcfModel.SsoUserDetails.ToCoreModel();
            coreModel.SsoStatus = wcfModel.SsoStatus.ToCoreModel();
            coreModel.LastUpdated = (System.DateTime) wcfModel.LastUpdated;
            return coreModel;
        }
        
        /// <summary>Converts a list of the Credential WCF model to a list of the corresponding model class</summary>
        /// <param name="wcfModels">List of Credential WCF model</param>
        /// <returns>List of model class</returns>
        public static IList<BusinessCenter.Core.Model.Credential> ToCoreModel(this IList<WCFInterfaces.Credential> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Null elements become null entries, keeping the list length.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }
        
        /// <summary>Converts an instancce of the Credential model class to an instance of the corresponding WCF model</summary>
        /// <param name="coreModel">Credential model class</param>
        /// <returns>Corresponding WCF model</returns>
        public static WCFInterfaces.Credential ToWcfModel(this BusinessCenter.Core.Model.Credential coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            // The field list must match ToCoreModel above, since a field left out here is dropped
            // when the credential is sent.
            var wcfModel = new WCFInterfaces.Credential();
            
            wcfModel.Id = (System.Int32) coreModel.Id;
            wcfModel.UserName = coreModel.UserName;
            // The password, NTRIP password and session token are copied into the contract object
            // as they are, with no masking in this conversion.
            wcfModel.Password = coreModel.Password;
            wcfModel.NtripUserName = coreModel.NtripUserName;
            wcfModel.NtripPassword = coreModel.NtripPassword;
            wcfModel.FirstName = coreModel.FirstName;
            wcfModel.LastName = coreModel.LastName;
            wcfModel.JobTitle = coreModel.JobTitle;
            wcfModel.MobilePhone = coreModel.MobilePhone;
            wcfModel.EmailAddress = coreModel.EmailAddress;
            wcfModel.CompanyId = (System.Int32) coreModel.CompanyId;
            wcfModel.Company = coreModel.Company.ToWcfModel();
            wcfModel.LastFailedLogin = (System.DateTime?) coreModel.LastFailedLogin;
            wcfModel.LastSuccessfulLogin = (System.DateTime?) coreModel.LastSuccessfulLogin;
            wcfModel.UnlockDate = (System.DateTime?) coreModel.UnlockDate;
            wcfModel.FailedLoginCount = (System.Int32) coreModel.FailedLoginCount;
            wcfModel.CredentialType = coreModel.CredentialType.ToWcfModel();
            wcfModel.DefaultLanguage = coreModel.DefaultLanguage;
            wcfModel.Picture = (System.Byte[]) coreModel.Picture;
            wcfModel.LastKnownSessionToken = coreModel.LastKnownSessionToken;
            wcfModel.SsoUserDetails = coreModel.SsoUserDetails.ToWcfModel();
            wcfModel.SsoStatus = coreModel.SsoStatus.ToWcfModel();
            wcfModel.LastUpdated = (System.DateTime) coreModel.LastUpdated;
            return wcfModel;
        }
        /// <summary>Converts a list of the Credential model class to a list of the corresponding WCF model</summary>
        /// <param name="coreModels">List of Credential model class</param>
        /// <returns>List of WCF model</returns>
        public static IList<WCFInterfaces.Credential> ToWcfModel(this IList<BusinessCenter.Core.Model.Credential> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <param name="coreModel">MultipleResult of Credential model class</param>
        public static WCFInterfaces.MultipleResult<WCFInterfaces.Credential> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Credential> coreModel)
        {
            // A null Entries throws from Select; TotalCount is copied without recounting.
            return coreModel == null ? null : new WCFInterfaces.MultipleResult<WCFInterfaces.Credential> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
