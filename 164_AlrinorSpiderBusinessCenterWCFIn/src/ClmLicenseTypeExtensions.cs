/*
 * Maps license type values between the WCF and core models by casting, singly or across a list.
 * The list overloads return null for a null list.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ClmLicenseTypeExtensions
    {
        public static CoreModel.ClmLicenseType ToCoreModel(this ClmLicenseType wcfModel)
        {
            // There is no mapping table: the value is cast as it stands, here and in ToWcfModel.
            return (CoreModel.ClmLicenseType)wcfModel;
        }

        public static IList<CoreModel.ClmLicenseType> ToCoreModel(this IList<ClmLicenseType> wcfModels)
        {
            if (wcfModels == null) {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static ClmLicenseType ToWcfModel(this CoreModel.ClmLicenseType coreModel)
        {
            return (ClmLicenseType)coreModel;
        }

        public static IList<ClmLicenseType> ToWcfModel(this IList<CoreModel.ClmLicenseType> coreModels)
        {
            if (coreModels == null) {
                return null;
            }

            // The list is built eagerly, so an empty input gives an empty list, not null.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
