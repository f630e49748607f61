/*
 * Copies smart rover records field by field between the WCF contract DTO and the core DTO, singly,
 * as lists and as MultipleResult pages. All six fields, including the certificate and its
 * thumbprint, are assigned directly with no conversion or check, so the two types must keep
 * compatible property types. The list and page overloads pass each element to the single-object
 * converters.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Linq;
    using System.Collections.Generic;

    public static class SmartRoverDtoExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverDto ToCoreModel(this SmartRoverDto wcfModel)
        {
            if (wcfModel == null) { return null; }
            return new Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverDto { Id = wcfModel.Id, ServicePackageId = wcfModel.ServicePackageId, ClientAppName = wcfModel.ClientAppName, Company = wcfModel.Company, CertificateThumbprint = wcfModel.CertificateThumbprint, Certificate = wcfModel.Certificate };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverDto> ToCoreModel(this IList<SmartRoverDto> wcfModels)
        {
            if (wcfModels == null) { return null; }
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SmartRoverDto ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverDto coreModel)
        {
            if (coreModel == null) { return null; }
            return new SmartRoverDto { Id = coreModel.Id, ServicePackageId = coreModel.ServicePackageId, ClientAppName = coreModel.ClientAppName, Company = coreModel.Company, CertificateThumbprint = coreModel.CertificateThumbprint, Certificate = coreModel.Certificate };
        }

        public static IList<SmartRoverDto> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverDto> coreModels)
        {
            if (coreModels == null) { return null; }
            // Null entries in the list stay null in the result because ToWcfModel returns null for
            // them. A null list returns null rather than an empty list, so callers must check for
            // it.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<SmartRoverDto> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverDto> coreModel)
        {
            // TotalCount is carried over as it is. Entries becomes an array and must not be null,
            // since Select throws ArgumentNullException on a null source.
            return coreModel == null ? null : new MultipleResult<SmartRoverDto> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
