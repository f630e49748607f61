/*
 * Converts XposClientInfo between the WCF contract model and the core model, field by field, in
 * both directions. Single-item methods map null to null. List methods return null for a null list
 * and otherwise a new list with one converted entry per input, so null items stay null.
 * MultipleResult conversion keeps TotalCount and turns Entries into an array.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces.Xpos
{
    public static class XposClientInfoExtensions
    {
        public static CoreModel.XposClientInfo ToCoreModel(this XposClientInfo wcfModel)
        {
            if (wcfModel == null)
                return null;

            // Only ClientApplicationId, ApiToken and MetaData are set; any other members of the
            // target keep their defaults.
            return new CoreModel.XposClientInfo
            {
                ClientApplicationId = wcfModel.ClientApplicationId,
                ApiToken = wcfModel.ApiToken,
                MetaData = wcfModel.MetaData
            };
        }

        public static IList<CoreModel.XposClientInfo> ToCoreModel(this IList<XposClientInfo> wcfModels)
        {
            // Select is lazy, and ToList runs the conversion at once, so the returned list does
            // not follow later changes to the input.
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        public static XposClientInfo ToWcfModel(this CoreModel.XposClientInfo coreModel)
        {
            if (coreModel == null)
                return null;

            return new XposClientInfo
            {
                ClientApplicationId = coreModel.ClientApplicationId,
                ApiToken = coreModel.ApiToken,
                MetaData = coreModel.MetaData
            };
        }

        public static IList<XposClientInfo> ToWcfModel(this IList<CoreModel.XposClientInfo> coreModels)
        {
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<XposClientInfo> ToWcfModel(this CoreModel.MultipleResult<CoreModel.XposClientInfo> coreModel)
        {
            // TotalCount is copied as given rather than recounted, so it can differ from the
            // length of Entries.
            return coreModel != null
                ? new MultipleResult<XposClientInfo>
                  {
                      TotalCount = coreModel.TotalCount,
                      Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                  }
                : null;
        }
    }
}
