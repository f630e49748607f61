using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for <see cref="ServicePackagesOfProduct"/>.
    /// </summary>
    public static class ServicePackagesOfProductExtensions
    {
        /// <summary>
        /// Converts from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModel">The object to be converted to a core object.</param>
        /// <returns>The converted core object.</returns>
        public static CoreModel.ServicePackagesOfProduct ToCoreModel(this ServicePackagesOfProduct wcfModel)
        {
            // A missing package set stays missing instead of becoming an empty one.
            if (wcfModel == null)
            {
                return null;
            }

            // ServicePackages goes through its own list conversion, which keeps a null list as
            // null. TotalCount is copied as given and is not checked against the list length.
            var coreModel = new CoreModel.ServicePackagesOfProduct
            {
                ServicePackages = wcfModel.ServicePackages.ToCoreModel(),
                TotalCount = wcfModel.TotalCount
            };

            return coreModel;
        }

        /// <summary>
        /// Converts collection type from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModels">The objects to be converted to a core objects.</param>
        /// <returns>The converted core objects.</returns>
        public static System.Collections.Generic.IList<CoreModel.ServicePackagesOfProduct> ToCoreModel(this System.Collections.Generic.IList<ServicePackagesOfProduct> wcfModels)
        {
            // Null elements inside the list become null elements in the result. Only a null list
            // returns null.
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModel">The object to be converted to a WCF-model object.</param>
        /// <returns>The converted WCF-model object.</returns>
        public static ServicePackagesOfProduct ToWcfModel(this CoreModel.ServicePackagesOfProduct coreModel)
        {
            // Mirrors the inbound null rule so a round trip keeps null as null.
            if (coreModel == null)
            {
                return null;
            }

            // Only these two members are carried over. A member added to either model is dropped
            // until it is mapped here.
            var wcfModel = new ServicePackagesOfProduct
            {
                ServicePackages = coreModel.ServicePackages.ToWcfModel(),
                TotalCount = coreModel.TotalCount
            };
            return wcfModel;
        }

        /// <summary>
        /// Converts collection type from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModels">The objects to be converted to a WCF-model objects.</param>
        /// <returns>The converted WCF-model objects.</returns>
        public static System.Collections.Generic.IList<ServicePackagesOfProduct> ToWcfModel(this System.Collections.Generic.IList<CoreModel.ServicePackagesOfProduct> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModel">The object to be converted to a WCF-model object.</param>
        /// <returns>The converted WCF-model object.</returns>
        public static MultipleResult<ServicePackagesOfProduct> ToWcfModel(this CoreModel.MultipleResult<CoreModel.ServicePackagesOfProduct> coreModel)
        {
            // Unlike the list overloads, Entries is read without a null check, so a result with a
            // null Entries throws. TotalCount is copied apart from the entries, so a page can hold
            // fewer entries than the total. For example, a total of 40 can come with 10 entries.
            return coreModel == null ? null : new MultipleResult<ServicePackagesOfProduct> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
