/*
 * Converts key/value configuration entries between the WCF contract and the core model. The
 * single-item converters copy Key and Value into a new object and return null for null input. The
 * list overloads keep the order and length of the input, and the paged overload copies TotalCount
 * and converts Entries into an array.
 */
using System.Collections.Generic;
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ConfigurationEntityExtensions
    {
        public static CoreModel.ConfigurationEntity ToCoreModel(this ConfigurationEntity wcfModel)
        {
            if (wcfModel == null) {
                return null;
            }
            var m = new CoreModel.ConfigurationEntity();
            m.Key = wcfModel.Key;
            // Key and Value are assigned as they are, with no trimming or validation, so duplicate
            // or empty keys pass through unchanged.
            m.Value = wcfModel.Value;
            return m;
        }

        public static IList<CoreModel.ConfigurationEntity> ToCoreModel(this IList<ConfigurationEntity> wcfModels)
        {
            if (wcfModels == null) {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static ConfigurationEntity ToWcfModel(this CoreModel.ConfigurationEntity coreModel)
        {
            if (coreModel == null) {
                return null;
            }
            var m = new ConfigurationEntity();
            m.Key = coreModel.Key;
            m.Value = coreModel.Value;
            return m;
        }

        public static IList<ConfigurationEntity> ToWcfModel(this IList<CoreModel.ConfigurationEntity> coreModels)
        {
            if (coreModels == null) {
                return null;
            }

            // A null element in the list comes out as null, since ToWcfModel returns null for it.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<ConfigurationEntity> ToWcfModel(this CoreModel.MultipleResult<CoreModel.ConfigurationEntity> coreModel)
        {
            // Entries is converted eagerly with ToArray, while TotalCount is passed through
            // untouched.
            return coreModel != null ? new MultipleResult<ConfigurationEntity> {
                   TotalCount = coreModel.TotalCount,
                   Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(),
            } : null;
        }
    }
}
