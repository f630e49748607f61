/*
 * Converts subscription DTOs that are typed as the shared base class. It checks the runtime type
 * and delegates to the converter for the overview, edit or create variant. Lists and the
 * core-to-WCF MultipleResult map each element through this dispatch. A null, or an object that
 * matches none of the three types, converts to null, so a new subtype needs its own branch in both
 * directions.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class SubscriptionDtoBaseExtensions
	{

		public static BusinessCenter.Core.Model.Dtos.SubscriptionDtoBase ToCoreModel(this WCFInterfaces.SubscriptionDtoBase wcfModel)
		{
            // The checks run in order and the first match wins, so a type deriving from more than
            // one branch's type takes the earlier branch. The cast matters: extension methods bind
            // on the static type, and without the cast the call would pick this method again and
            // recurse.
            if (wcfModel is WCFInterfaces.SubscriptionOverviewDtoBase)
				return ((WCFInterfaces.SubscriptionOverviewDtoBase)wcfModel).ToCoreModel();
            else if (wcfModel is WCFInterfaces.SubscriptionEditDto)
				return ((WCFInterfaces.SubscriptionEditDto)wcfModel).ToCoreModel();
            else if (wcfModel is WCFInterfaces.SubscriptionCreateDto)
				return ((WCFInterfaces.SubscriptionCreateDto)wcfModel).ToCoreModel();

			// Reached for null, since `is` returns false on null, and for any other subtype. Such
			// an object is dropped rather than rejected.
			return null;
		}

		public static IList<BusinessCenter.Core.Model.Dtos.SubscriptionDtoBase> ToCoreModel(this IList<WCFInterfaces.SubscriptionDtoBase> wcfModels)
		{
            if (wcfModels == null)
				return null;

			return wcfModels.Select(m=>m.ToCoreModel()).ToList();
		}

		public static WCFInterfaces.SubscriptionDtoBase ToWcfModel(this BusinessCenter.Core.Model.Dtos.SubscriptionDtoBase coreModel)
		{
            // Uses the same order of checks as the inbound dispatch, applied to the core types.
            if (coreModel is BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDtoBase)
				return ((BusinessCenter.Core.Model.Dtos.SubscriptionOverviewDtoBase)coreModel).ToWcfModel();
            else if (coreModel is BusinessCenter.Core.Model.Dtos.SubscriptionEditDto)
				return ((BusinessCenter.Core.Model.Dtos.SubscriptionEditDto)coreModel).ToWcfModel();
            else if (coreModel is BusinessCenter.Core.Model.Dtos.SubscriptionCreateDto)
				return ((BusinessCenter.Core.Model.Dtos.SubscriptionCreateDto)coreModel).ToWcfModel();

            return null;
		}

		public static IList<WCFInterfaces.SubscriptionDtoBase> ToWcfModel(this IList<BusinessCenter.Core.Model.Dtos.SubscriptionDtoBase> coreModels)
		{
            if (coreModels == null)
				return null;

			// An element that no branch handles becomes null in the output list, so the list keeps
			// its length.
			return coreModels.Select(m=>m.ToWcfModel()).ToList();
		}

        /// <summary>
        /// Entries must be non-null. Each entry goes through the dispatch, so unhandled subtypes
        /// show up as null array slots, while TotalCount is copied unchanged.
        /// </summary>
        public static MultipleResult<WCFInterfaces.SubscriptionDtoBase> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.SubscriptionDtoBase> coreModel)
        {
            return coreModel == null
                       ? null
                       : new MultipleResult<WCFInterfaces.SubscriptionDtoBase>
                             {
                                 TotalCount = coreModel.TotalCount,
                                 Entries =
                                     coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                             };
        }
    }
}
