/*
 * Converts the subscription part of the system panel between the WCF contract and core model
 * types, both ways. The two counts are copied unchanged and RegionStatus goes through its own
 * conversion extension. Null input gives null, the list overloads convert element by element and
 * keep order, and the paged-result overload rebuilds the entries as an array with the same total
 * count.
 */
using System.Collections.Generic;
using System.Linq;


namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SystemPanelSubscriptionInfoExtensions
    {
        public static BusinessCenter.Core.Model.SystemPanelSubscriptionInfo ToCoreModel(this SystemPanelSubscriptionInfo wcfModel)
        {
          if (wcfModel == null)
          {
            return (BusinessCenter.Core.Model.SystemPanelSubscriptionInfo) null;
          }
          else
          {
            // RegionStatus is passed to its ToCoreModel extension even when it is null, so null
            // handling for it lives in that extension.
            return new BusinessCenter.Core.Model.SystemPanelSubscriptionInfo()
            {
              InconsistentCount = wcfModel.InconsistentCount,
              RegionStatus = wcfModel.RegionStatus.ToCoreModel(),
              RegionCount = wcfModel.RegionCount
            };
          }
        }

        public static IList<BusinessCenter.Core.Model.SystemPanelSubscriptionInfo> ToCoreModel(this IList<SystemPanelSubscriptionInfo> wcfModels)
        {
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        public static SystemPanelSubscriptionInfo ToWcfModel(this BusinessCenter.Core.Model.SystemPanelSubscriptionInfo coreModel)
        {
          if (coreModel == null)
          {
            return (SystemPanelSubscriptionInfo) null;
          }
          else
          {
            return new SystemPanelSubscriptionInfo()
            {
              InconsistentCount = coreModel.InconsistentCount,
              RegionStatus = coreModel.RegionStatus.ToWcfModel(),
              RegionCount = coreModel.RegionCount
            };
          }
        }

        /// <summary>
        /// A null list gives null and an empty list gives an empty one; each element, null
        /// included, goes through ToWcfModel.
        /// </summary>
        public static IList<SystemPanelSubscriptionInfo> ToWcfModel(this IList<BusinessCenter.Core.Model.SystemPanelSubscriptionInfo> coreModels)
        {
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<SystemPanelSubscriptionInfo> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.SystemPanelSubscriptionInfo> coreModel)
        {
            return coreModel == null ? null : new MultipleResult<SystemPanelSubscriptionInfo>
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
