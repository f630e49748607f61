/*
 * Converts theme records between the WCF contract type and the core model type, both ways, by
 * copying the five properties one to one. Null input gives null, and the list overloads map each
 * element while keeping order and length. The paged-result overload converts the entries into an
 * array while copying the total count.
 */
using System.Collections.Generic;
using System.Linq;


namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ThemeExtensions
    {
        public static BusinessCenter.Core.Model.Theme ToCoreModel(this Theme wcfModel)
        {
          if (wcfModel == null)
          {
            return (BusinessCenter.Core.Model.Theme) null;
          }
          else
          {
            // ThemeValues is assigned directly rather than through a conversion extension, so both
            // models end up holding the same value for it.
            return new BusinessCenter.Core.Model.Theme()
            {
              Id = wcfModel.Id,
              IsDefault = wcfModel.IsDefault,
              IsActive = wcfModel.IsActive,
              DistributionChannelId = wcfModel.DistributionChannelId,
              ThemeValues = wcfModel.ThemeValues
            };
          }
        }

        public static IList<BusinessCenter.Core.Model.Theme> ToCoreModel(this IList<Theme> wcfModels)
        {
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        public static Theme ToWcfModel(this BusinessCenter.Core.Model.Theme coreModel)
        {
          if (coreModel == null)
          {
            return (Theme) null;
          }
          else
          {
            return new Theme()
            {
              Id = coreModel.Id,
              IsDefault = coreModel.IsDefault,
              IsActive = coreModel.IsActive,
              DistributionChannelId = coreModel.DistributionChannelId,
              ThemeValues = coreModel.ThemeValues
            };
          }
        }

        public static IList<Theme> ToWcfModel(this IList<BusinessCenter.Core.Model.Theme> coreModels)
        {
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<Theme> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Theme> coreModel)
        {
            // Entries must be non-null because Select throws on a null source; a wrapper with 0
            // entries gives an empty array.
            return coreModel == null ? null : new MultipleResult<Theme>
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
