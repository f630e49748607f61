/*
 * Translates user index records between the WCF contract types in this namespace and the core Dtos
 * types. It converts both ways for a single record or a list, and core-to-WCF for a
 * MultipleResult. Each single-record mapper builds a new target object and copies the listed
 * members one by one. Status, Privileges and SsoUSerStatus go through their own ToCoreModel or
 * ToWcfModel overloads instead of plain assignment. The list and MultipleResult mappers call the
 * single-record mapper for each entry, so a new member only needs adding in the two single-record
 * methods.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class UserIndexDtoExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserIndexDto ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.UserIndexDto wcfModel)
        {
            // A null input returns null rather than an empty object, which lets the list overload
            // map null elements to null entries.
            if (wcfModel == null) return null;
            // Only the members assigned below are carried over; a member added to both types is
            // left at its default unless a line is added here and in ToWcfModel.
            var coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserIndexDto();
            coreModel.Id = wcfModel.Id;
            coreModel.RegistrationDate = wcfModel.RegistrationDate;
            coreModel.CredentialId = wcfModel.CredentialId;
            coreModel.UserName = wcfModel.UserName;
            coreModel.FirstName = wcfModel.FirstName;
            coreModel.LastName = wcfModel.LastName;
            coreModel.Company = wcfModel.Company;
            // Status, Privileges and SsoUSerStatus use converter overloads chosen by their
            // property types rather than a direct assignment.
            coreModel.Status = wcfModel.Status.ToCoreModel();
            coreModel.Privileges = wcfModel.Privileges.ToCoreModel();
            coreModel.DealerName = wcfModel.DealerName;
            coreModel.DistributionChannelName = wcfModel.DistributionChannelName;
            coreModel.UnlockDate = wcfModel.UnlockDate;
            coreModel.EmailAddress = wcfModel.EmailAddress;
            coreModel.SsoUSerStatus = wcfModel.SsoUSerStatus.ToCoreModel();
            return coreModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserIndexDto> ToCoreModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserIndexDto> wcfModels)
        {
            if (wcfModels == null) return null;
            // ToList runs the mapping at once, so the result is a new list that later changes to
            // the source list do not affect; count and order match the input.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.UserIndexDto ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserIndexDto coreModel)
        {
            if (coreModel == null) return null;
            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.UserIndexDto();
            wcfModel.Id = coreModel.Id;
            wcfModel.RegistrationDate = coreModel.RegistrationDate;
            wcfModel.CredentialId = coreModel.CredentialId;
            wcfModel.UserName = coreModel.UserName;
            wcfModel.FirstName = coreModel.FirstName;
            wcfModel.LastName = coreModel.LastName;
            wcfModel.Company = coreModel.Company;
            wcfModel.Status = coreModel.Status.ToWcfModel();
            wcfModel.Privileges = coreModel.Privileges.ToWcfModel();
            wcfModel.DealerName = coreModel.DealerName;
            wcfModel.DistributionChannelName = coreModel.DistributionChannelName;
            wcfModel.UnlockDate = coreModel.UnlockDate;
            wcfModel.EmailAddress = coreModel.EmailAddress;
            wcfModel.SsoUSerStatus = coreModel.SsoUSerStatus.ToWcfModel();
            return wcfModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserIndexDto> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserIndexDto> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// The mapping runs only from core to WCF; the entries are converted by the single-record
        /// ToWcfModel above.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserIndexDto> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserIndexDto> coreModel) {
            if (coreModel == null) return null;
            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserIndexDto>();
            wcfModel.TotalCount = coreModel.TotalCount;
            // TotalCount is copied on its own rather than counted from Entries, so it may differ
            // from the number of entries; a null Entries makes Select throw ArgumentNullException.
            wcfModel.Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray();
            return wcfModel;
        }
    }
}
