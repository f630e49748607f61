/*
 * Maps single sold-to company entries, each a company with a dealer name and an in-use flag,
 * between the WCF contract and core DTOs. SoldToCompanyDtoExtensions calls its list overloads, and
 * it hands the nested Company on to CompanyExtensions.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Linq;
    using System.Collections.Generic;

    public static class SoldToCompanyInfoDtoExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SoldToCompanyInfoDto ToCoreModel(this SoldToCompanyInfoDto wcfModel)
        {
            if (wcfModel == null) { return null; }
            // Company is converted through CompanyExtensions rather than assigned, while
            // DealerName and IsInUse are plain copies.
            return new Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SoldToCompanyInfoDto { Company = CompanyExtensions.ToCoreModel(wcfModel.Company), DealerName = wcfModel.DealerName, IsInUse = wcfModel.IsInUse };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SoldToCompanyInfoDto> ToCoreModel(this IList<SoldToCompanyInfoDto> wcfModels)
        {
            if (wcfModels == null) { return null; }
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SoldToCompanyInfoDto ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SoldToCompanyInfoDto coreModel)
        {
            if (coreModel == null) { return null; }
            return new SoldToCompanyInfoDto { Company = CompanyExtensions.ToWcfModel(coreModel.Company), DealerName = coreModel.DealerName, IsInUse = coreModel.IsInUse };
        }

        public static IList<SoldToCompanyInfoDto> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SoldToCompanyInfoDto> coreModels)
        {
            if (coreModels == null) { return null; }
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<SoldToCompanyInfoDto> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SoldToCompanyInfoDto> coreModel)
        {
            // TotalCount is copied unchanged and a null MultipleResult returns null, but a null
            // Entries makes Select throw ArgumentNullException.
            return coreModel == null ? null : new MultipleResult<SoldToCompanyInfoDto> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
