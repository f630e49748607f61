/*
 * Converts the sold-to company list DTO between its WCF and core forms. Each conversion copies
 * TotalCount and passes SoldToCompanyList to the list overload in SoldToCompanyInfoDtoExtensions,
 * which in turn converts each entry's Company through CompanyExtensions, so a change to any of
 * those layers shows up here. At each level shown, a null input gives a null output.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Linq;
    using System.Collections.Generic;

    public static class SoldToCompanyDtoExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SoldToCompanyDto ToCoreModel(this SoldToCompanyDto wcfModel)
        {
            if (wcfModel == null) { return null; }
            // The static-call form picks the IList overload by argument type. A null
            // SoldToCompanyList yields a null list, not an empty one, and TotalCount is copied
            // independently of the list's length.
            return new Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SoldToCompanyDto { SoldToCompanyList = SoldToCompanyInfoDtoExtensions.ToCoreModel(wcfModel.SoldToCompanyList), TotalCount = wcfModel.TotalCount };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SoldToCompanyDto> ToCoreModel(this IList<SoldToCompanyDto> wcfModels)
        {
            if (wcfModels == null) { return null; }
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SoldToCompanyDto ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SoldToCompanyDto coreModel)
        {
            if (coreModel == null) { return null; }
            return new SoldToCompanyDto { SoldToCompanyList = SoldToCompanyInfoDtoExtensions.ToWcfModel(coreModel.SoldToCompanyList), TotalCount = coreModel.TotalCount };
        }

        public static IList<SoldToCompanyDto> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SoldToCompanyDto> coreModels)
        {
            if (coreModels == null) { return null; }
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<SoldToCompanyDto> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SoldToCompanyDto> coreModel)
        {
            return coreModel == null ? null : new MultipleResult<SoldToCompanyDto> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
