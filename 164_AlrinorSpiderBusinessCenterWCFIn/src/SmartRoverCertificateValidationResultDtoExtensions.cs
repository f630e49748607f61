/*
 * Maps certificate validation results between the WCF contract DTO and the core DTO in both
 * directions. The single-object converters copy ClientName, CompanyName and Thumbprint as they are
 * and hand ValidationResult to its own ToCoreModel or ToWcfModel extension. The list overloads and
 * the MultipleResult overload reuse those converters for each element, and a null input returns
 * null instead of an empty collection.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Linq;
    using System.Collections.Generic;

    public static class SmartRoverCertificateValidationResultDtoExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverCertificateValidationResultDto ToCoreModel(this SmartRoverCertificateValidationResultDto wcfModel)
        {
            if (wcfModel == null) { return null; }
            // ValidationResult is converted through its own ToCoreModel extension rather than
            // assigned, so the mapping between the two result types stays in one place.
            return new Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverCertificateValidationResultDto { ValidationResult = wcfModel.ValidationResult.ToCoreModel(), ClientName = wcfModel.ClientName, CompanyName = wcfModel.CompanyName, Thumbprint = wcfModel.Thumbprint };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverCertificateValidationResultDto> ToCoreModel(this IList<SmartRoverCertificateValidationResultDto> wcfModels)
        {
            if (wcfModels == null) { return null; }
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SmartRoverCertificateValidationResultDto ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverCertificateValidationResultDto coreModel)
        {
            if (coreModel == null) { return null; }
            return new SmartRoverCertificateValidationResultDto { ValidationResult = coreModel.ValidationResult.ToWcfModel(), ClientName = coreModel.ClientName, CompanyName = coreModel.CompanyName, Thumbprint = coreModel.Thumbprint };
        }

        public static IList<SmartRoverCertificateValidationResultDto> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverCertificateValidationResultDto> coreModels)
        {
            if (coreModels == null) { return null; }
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<SmartRoverCertificateValidationResultDto> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverCertificateValidationResultDto> coreModel)
        {
            // Entries is read without a null check, so a MultipleResult whose Entries is null
            // makes Select throw ArgumentNullException. An empty Entries gives an empty array, and
            // TotalCount is copied rather than recomputed from the entries.
            return coreModel == null ? null : new MultipleResult<SmartRoverCertificateValidationResultDto> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
