/*
 * Converts dealer edit DTOs in both directions between the WCF-side DealerEditDto, used
 * unqualified here, and the like-named Core.Model.Dtos type. The single-object converters map null
 * to null and copy seven members one to one. The list and MultipleResult overloads pass every
 * element through the single-object converter, so a null element becomes a null entry instead of
 * an error.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class DealerEditDtoExtensions
    {
        /// <summary>
        /// The Core type is written with its full namespace so it stays distinct from the
        /// unqualified DealerEditDto that the parameter uses.
        /// </summary>
        public static BusinessCenter.Core.Model.Dtos.DealerEditDto ToCoreModel(this DealerEditDto wcfModel)
        {
            // SoldToCompanies is assigned as is, with no per-element conversion, unlike the Dealer
            // mapping, which sends it through its own converter.
            return wcfModel == null
                       ? null
                       : new BusinessCenter.Core.Model.Dtos.DealerEditDto
                       {
                           Id = wcfModel.Id, 
                           Name = wcfModel.Name, 
                           Description = wcfModel.Description, 
                           DistributionChannelId = wcfModel.DistributionChannelId, 
                           Mail = wcfModel.Mail, 
                           Hotline = wcfModel.Hotline, 
                           SoldToCompanies = wcfModel.SoldToCompanies, 
                       };
        }

        public static IList<BusinessCenter.Core.Model.Dtos.DealerEditDto> ToCoreModel(this IList<DealerEditDto> wcfModels)
        {
            // Projects with Select and builds a new List, so an empty input gives an empty list,
            // not null.
            return wcfModels == null
                       ? null
                       : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static DealerEditDto ToWcfModel(this BusinessCenter.Core.Model.Dtos.DealerEditDto coreModel)
        {
            return coreModel == null
                       ? null
                       : new DealerEditDto
                       {
                           Id = coreModel.Id, 
                           Name = coreModel.Name, 
                           Description = coreModel.Description, 
                           DistributionChannelId = coreModel.DistributionChannelId, 
                           Mail = coreModel.Mail, 
                           Hotline = coreModel.Hotline, 
                           SoldToCompanies = coreModel.SoldToCompanies, 
                       };
        }

        public static IList<DealerEditDto> ToWcfModel(this IList<BusinessCenter.Core.Model.Dtos.DealerEditDto> coreModels)
        {
            return coreModels == null
                       ? null
                       : coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Entries is enumerated without a null check, so Select throws if it is null. TotalCount
        /// is copied rather than recomputed from Entries, so the two can differ.
        /// </summary>
        public static MultipleResult<DealerEditDto> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Dtos.DealerEditDto> coreModel)
        {
            return coreModel == null
                       ? null
                       : new MultipleResult<DealerEditDto>
                       {
                           TotalCount = coreModel.TotalCount, 
                           Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(), 
                       };
        }
    }
}
