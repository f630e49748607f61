/*
 * Converts the abstract subscription overview base type by checking each item's runtime type and
 * handing it to the matching concrete converter, for either the overview DTO or the index DTO. The
 * list and paged overloads route each element through this dispatch, so each item in a mixed list
 * is converted to its own counterpart type.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SubscriptionOverviewDtoBaseExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDtoBase ToCoreModel(this SubscriptionOverviewDtoBase wcfModel)
        {
            // The checks run in order and the first match wins. A null item matches neither is
            // test, and neither does any other subclass, so both fall through to null.
            if (wcfModel is SubscriptionOverviewDto)
				return (wcfModel as SubscriptionOverviewDto).ToCoreModel();
            if (wcfModel is SubscriptionIndexDto)
				return (wcfModel as SubscriptionIndexDto).ToCoreModel();

            return null;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDtoBase> ToCoreModel(this System.Collections.Generic.IList<SubscriptionOverviewDtoBase> wcfModels)
        {
            if (wcfModels == null) return null;

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SubscriptionOverviewDtoBase ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDtoBase coreModel)
        {
            // This mirrors the WCF-to-core dispatch using the core types. There is no separate
            // null check because a null matches no branch, so a null list element becomes null in
            // the lists built below.
            if (coreModel is Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDto)
				return (coreModel as Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDto).ToWcfModel();
            if (coreModel is Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionIndexDto)
				return (coreModel as Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionIndexDto).ToWcfModel();

            return null;
        }

        public static System.Collections.Generic.IList<SubscriptionOverviewDtoBase> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDtoBase> coreModels)
        {
            if (coreModels == null) return null;

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }


        public static MultipleResult<SubscriptionOverviewDtoBase> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDtoBase> coreModel)
        {
            if (coreModel == null) return null;

			return new MultipleResult<SubscriptionOverviewDtoBase>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
