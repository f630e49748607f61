/*
 * Converts system panel info between its WCF contract type and its core model type, in both
 * directions. Each single-object method returns null for null input and otherwise builds a new
 * object, handing each of its four nested parts to that part's own conversion extension. The list
 * overloads map each element through it, and the paged-result overload converts the entries into
 * an array beside the unchanged total count.
 */
using System.Collections.Generic;
using System.Linq;


namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SystemPanelInfoExtensions
    {
        public static BusinessCenter.Core.Model.SystemPanelInfo ToCoreModel(this SystemPanelInfo wcfModel)
        {
          if (wcfModel == null)
          {
            return (BusinessCenter.Core.Model.SystemPanelInfo) null;
          }
          else
          {
            // None of the four nested values is null-checked here, so the receiving ToCoreModel
            // extensions decide what a null part becomes.
            return new BusinessCenter.Core.Model.SystemPanelInfo()
            {
              LiveViewDetails = wcfModel.LiveViewDetails.ToCoreModel(),
              SubscriptionsStatus = wcfModel.SubscriptionsStatus.ToCoreModel(),
              ClmInfo = wcfModel.ClmInfo.ToCoreModel(),
              ExternalConnectionStatus = wcfModel.ExternalConnectionStatus.ToCoreModel()
            };
          }
        }

        public static IList<BusinessCenter.Core.Model.SystemPanelInfo> ToCoreModel(this IList<SystemPanelInfo> wcfModels)
        {
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        public static SystemPanelInfo ToWcfModel(this BusinessCenter.Core.Model.SystemPanelInfo coreModel)
        {
          if (coreModel == null)
          {
            return (SystemPanelInfo) null;
          }
          else
          {
            return new SystemPanelInfo()
            {
              LiveViewDetails = coreModel.LiveViewDetails.ToWcfModel(),
              SubscriptionsStatus = coreModel.SubscriptionsStatus.ToWcfModel(),
              ClmInfo = coreModel.ClmInfo.ToWcfModel(),
              ExternalConnectionStatus = coreModel.ExternalConnectionStatus.ToWcfModel()
            };
          }
        }

        public static IList<SystemPanelInfo> ToWcfModel(this IList<BusinessCenter.Core.Model.SystemPanelInfo> coreModels)
        {
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<SystemPanelInfo> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.SystemPanelInfo> coreModel)
        {
            // Entries must not be null, since Select throws on a null source; only the wrapper is
            // tested.
            return coreModel == null ? null : new MultipleResult<SystemPanelInfo>
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
