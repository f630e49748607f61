/*
 * Translates the certificate validation result enum between its WCF and core definitions by
 * numeric cast, singly and in lists.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Linq;
    using System.Collections.Generic;

    public static class SmartRoverCertificateValidationResultTypeExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverCertificateValidationResultType ToCoreModel(this SmartRoverCertificateValidationResultType wcfModel)
        {
            // An explicit enum cast keeps the underlying integer, not the member name, so the
            // member numbered 1 becomes the core member numbered 1. A number with no core member
            // passes through as an undefined value without an exception, so the two enums must
            // keep matching numbers.
            return (Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverCertificateValidationResultType)wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverCertificateValidationResultType> ToCoreModel(this IList<SmartRoverCertificateValidationResultType> wcfModels)
        {
            if (wcfModels == null) { return null; }
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SmartRoverCertificateValidationResultType ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverCertificateValidationResultType coreModel)
        {
            return (SmartRoverCertificateValidationResultType)coreModel;
        }

        public static IList<SmartRoverCertificateValidationResultType> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SmartRoverCertificateValidationResultType> coreModels)
        {
            if (coreModels == null) { return null; }
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
