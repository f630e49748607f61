/*
 * Translates XposInstanceStatistics, which holds the repository storage type and whether SSL is
 * enabled, between the WCF contract model and the core model. Each direction has a single-object
 * form that returns null for null and a list form that converts element by element into a new
 * list. The core MultipleResult form wraps the converted entries in an array and keeps TotalCount.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class XposInstanceStatisticsExtensions
    {
        public static CoreModel.XposInstanceStatistics ToCoreModel(this XposInstanceStatistics wcfModel)
        {
            if (wcfModel == null)
                return null;

            // RepositoryStorageType is assigned directly without conversion, so its type must be
            // assignable between the two models.
            return new CoreModel.XposInstanceStatistics
            {
                RepositoryStorageType = wcfModel.RepositoryStorageType,
                IsSslEnabled = wcfModel.IsSslEnabled
            };
        }

        public static IList<CoreModel.XposInstanceStatistics> ToCoreModel(this IList<XposInstanceStatistics> wcfModels)
        {
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        public static XposInstanceStatistics ToWcfModel(this CoreModel.XposInstanceStatistics coreModel)
        {
            if (coreModel == null)
                return null;

            return new XposInstanceStatistics
            {
                RepositoryStorageType = coreModel.RepositoryStorageType,
                IsSslEnabled = coreModel.IsSslEnabled
            };
        }

        public static IList<XposInstanceStatistics> ToWcfModel(this IList<CoreModel.XposInstanceStatistics> coreModels)
        {
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<XposInstanceStatistics> ToWcfModel(this CoreModel.MultipleResult<CoreModel.XposInstanceStatistics> coreModel)
        {
            // A null result gives null, while an empty Entries gives an empty array with
            // TotalCount unchanged.
            return coreModel != null
                ? new MultipleResult<XposInstanceStatistics>
                  {
                      TotalCount = coreModel.TotalCount,
                      Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                  }
                : null;
        }
    }
}
