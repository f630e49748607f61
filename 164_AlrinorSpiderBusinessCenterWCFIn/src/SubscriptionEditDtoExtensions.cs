/*
 * Converts subscription edit DTOs between the WCF contract type and the core model type, in both
 * directions, field by field. The single-item converters do the real work: the list overloads and
 * the paged MultipleResult overload pass each element through them, so a change to the field set
 * belongs in the single-item methods. A null argument to any of these methods yields null instead
 * of an exception.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SubscriptionEditDtoExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionEditDto ToCoreModel(this SubscriptionEditDto wcfModel)
        {
            if (wcfModel == null) return null;

			// Status goes through its own converter; the other five values are assigned directly,
			// with the same types on both sides.
			return new Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionEditDto()
            {
                Status = wcfModel.Status.ToCoreModel() /* Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionStatus */,
                ExpiryDate = wcfModel.ExpiryDate /* System.DateTime? */,
                ServicePackageId = wcfModel.ServicePackageId /* int */,
                UserId = wcfModel.UserId /* int */,
                StartDate = wcfModel.StartDate /* System.DateTime */,
                RegionsIds = wcfModel.RegionsIds /* System.Collections.Generic.IList<System.Int32> */
            };
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionEditDto> ToCoreModel(this System.Collections.Generic.IList<SubscriptionEditDto> wcfModels)
        {
            if (wcfModels == null) return null;

            // A null element maps to null rather than being skipped, so the result keeps the
            // input's count and order; for example [a, null, b] becomes [a', null, b'].
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SubscriptionEditDto ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionEditDto coreModel)
        {
            if (coreModel == null) return null;

			return new SubscriptionEditDto()
            {
                Status = coreModel.Status.ToWcfModel() /* SubscriptionStatus */,
                ExpiryDate = coreModel.ExpiryDate /* System.DateTime? */,
                ServicePackageId = coreModel.ServicePackageId /* int */,
                UserId = coreModel.UserId /* int */,
                StartDate = coreModel.StartDate /* System.DateTime */,
                RegionsIds = coreModel.RegionsIds /* System.Collections.Generic.IList<System.Int32> */
            };
        }

        public static System.Collections.Generic.IList<SubscriptionEditDto> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionEditDto> coreModels)
        {
            if (coreModels == null) return null;

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }


        public static MultipleResult<SubscriptionEditDto> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionEditDto> coreModel)
        {
            if (coreModel == null) return null;

			// TotalCount is copied as is rather than recounted from Entries, so the two can
			// differ, for example a TotalCount of 120 with 20 entries; Entries is built as an
			// array, not a list.
			return new MultipleResult<SubscriptionEditDto>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
