/*
 * Converts the members listed in a service-package index between contract and core shapes, singly,
 * as a list, or as a paged result for the contract side. Product type and status are converted
 * through their own overloads, and the other member fields are assigned directly. Null input gives
 * null throughout, and the collection forms call the single-object methods.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

    #endregion

    /// <summary>
    /// ToCoreModel and ToWcfModel set the same fields, so a new member field must be added to both.
    /// </summary>
    public static class ServicePackageIndexMemberExtensions
    {
        /// <summary>
        /// Creates a new core member, passing ProductMetadata and ColorCode over without
        /// conversion.
        /// </summary>
        public static CoreModel.Dtos.ServicePackageIndexMember ToCoreModel(this ServicePackageIndexMember wcfModel)
        {
            return wcfModel != null
                ? new CoreModel.Dtos.ServicePackageIndexMember
                    {
                        Id = wcfModel.Id,
                        ProductName = wcfModel.ProductName,
                        ProductHostName = wcfModel.ProductHostName,
                        ProductMetadata = wcfModel.ProductMetadata,
                        ProductType = wcfModel.ProductType.ToCoreModel(),
                        Status = wcfModel.Status.ToCoreModel(),
                        ColorCode = wcfModel.ColorCode
                    }
                : null;
        }


        /// <summary>
        /// A null list gives null; otherwise each element is converted in order, and a null element
        /// stays null in the result.
        /// </summary>
        public static IList<CoreModel.Dtos.ServicePackageIndexMember> ToCoreModel(this IList<ServicePackageIndexMember> wcfModels)
        {
            return wcfModels != null ? wcfModels.Select(m => m.ToCoreModel()).ToList() : null;
        }


        /// <summary>
        /// Mirror of ToCoreModel towards the contract side.
        /// </summary>
        public static ServicePackageIndexMember ToWcfModel(this CoreModel.Dtos.ServicePackageIndexMember coreModel)
        {
            return coreModel != null
                ? new ServicePackageIndexMember
                    {
                        Id = coreModel.Id,
                        ProductName = coreModel.ProductName,
                        ProductHostName = coreModel.ProductHostName,
                        ProductMetadata = coreModel.ProductMetadata,
                        ProductType = coreModel.ProductType.ToWcfModel(),
                        Status = coreModel.Status.ToWcfModel(),
                        ColorCode = coreModel.ColorCode
                    }
                : null;
        }


        /// <summary>
        /// Order and length are kept, so the result lines up index by index with the input.
        /// </summary>
        public static IList<ServicePackageIndexMember> ToWcfModel(this IList<CoreModel.Dtos.ServicePackageIndexMember> coreModels)
        {
            return coreModels != null ? coreModels.Select(m => m.ToWcfModel()).ToList() : null;
        }


        /// <summary>
        /// TotalCount is copied unchanged and the entries are converted into an array in source
        /// order.
        /// </summary>
        public static MultipleResult<ServicePackageIndexMember> ToWcfModel(this CoreModel.MultipleResult<CoreModel.Dtos.ServicePackageIndexMember> coreModel)
        {
            return coreModel != null
                ? new MultipleResult<ServicePackageIndexMember>
                    {
                        TotalCount = coreModel.TotalCount,
                        Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                    }
                : null;
        }
    }
}
