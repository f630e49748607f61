/*
 * Maps the data for adding a dealer between the WCF DTO and the Core DTO in both directions: name,
 * description, distribution channel id, mail, hotline and sold-to companies. The single-item
 * converters return null for null input. Otherwise they copy all six fields into a new object
 * without conversion or validation. The list and MultipleResult converters apply them element by
 * element.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions methods of WCF DealerAddDto Dto models
    /// </summary>
    public static class DealerAddDtoExtensions
    {
        /// <summary>
        /// Converts WCF DealerAddDto to Core DealerAddDto.
        /// </summary>
        public static BusinessCenter.Core.Model.Dtos.DealerAddDto ToCoreModel(this DealerAddDto wcfModel)
        {
            if (wcfModel == null) return null;

            // No field needs a type conversion here, unlike the menu mappers, so values such as
            // DistributionChannelId pass through unchanged.
            return new BusinessCenter.Core.Model.Dtos.DealerAddDto()
            {
                Name = wcfModel.Name,
                Description = wcfModel.Description,
                DistributionChannelId = wcfModel.DistributionChannelId,
                Mail = wcfModel.Mail,
                Hotline = wcfModel.Hotline,
                SoldToCompanies = wcfModel.SoldToCompanies
            };
        }

        /// <summary>
        /// Converts WCF DealerAddDtos to Core DealerAddDtos.
        /// </summary>
        public static IList<BusinessCenter.Core.Model.Dtos.DealerAddDto> ToCoreModel(this IList<DealerAddDto> wcfModels)
        {
            return wcfModels?.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts Core DealerAddDto to WCF DealerAddDto.
        /// </summary>
        public static DealerAddDto ToWcfModel(this BusinessCenter.Core.Model.Dtos.DealerAddDto coreModel)
        {
            if (coreModel == null) return null;

            return new DealerAddDto()
            {
                Name = coreModel.Name,
                Description = coreModel.Description,
                DistributionChannelId = coreModel.DistributionChannelId,
                Mail = coreModel.Mail,
                Hotline = coreModel.Hotline,
                SoldToCompanies = coreModel.SoldToCompanies
            };
        }

        /// <summary>
        /// Converts Core DealerAddDtos to WCF DealerAddDtos.
        /// </summary>
        public static IList<DealerAddDto> ToWcfModel(this IList<BusinessCenter.Core.Model.Dtos.DealerAddDto> coreModels)
        {
            // A null list returns null, not an empty list, so callers that iterate the result must
            // check for null.
            return coreModels?.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts Core MultipleResult<DealerAddDto> to WCF MultipleResult<DealerAddDto>.
        /// </summary>
        public static MultipleResult<DealerAddDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.DealerAddDto> coreModel)
        {
            // Entries must be non-null, since Select is called on it directly. TotalCount is
            // copied unchanged.
            return coreModel == null ? null : new MultipleResult<DealerAddDto>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
