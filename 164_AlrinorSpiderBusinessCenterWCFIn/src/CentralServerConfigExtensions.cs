/*
 * Copies the central server configuration between WCF and core models. The configuration is a flag
 * for published service packages plus two time zone identifiers. The mapping is field for field
 * with no conversion, and the list and multiple-result overloads reuse the single-object methods.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class CentralServerConfigExtensions
    {		
        public static BusinessCenter.Core.Model.CentralServerConfig ToCoreModel(this CentralServerConfig wcfModel)
        {
            if (wcfModel == null)
                return null;
            // The IANA and Windows time zone ids are copied as given. Nothing here checks that
            // they name the same zone or that either one is set.
            return new BusinessCenter.Core.Model.CentralServerConfig
            {
                HasPublishedServicePackagesToShop = wcfModel.HasPublishedServicePackagesToShop,
                IanaTimeZoneName = wcfModel.IanaTimeZoneName,
                WindowsTimeZoneId = wcfModel.WindowsTimeZoneId
            };
        }

        public static IList<BusinessCenter.Core.Model.CentralServerConfig> ToCoreModel(this IList<CentralServerConfig> wcfModels)
        {
            if (wcfModels == null) 
                return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

		
        public static CentralServerConfig ToWcfModel(this BusinessCenter.Core.Model.CentralServerConfig coreModel)
        {
            if (coreModel == null)
                return null;
            return new CentralServerConfig
            {
                HasPublishedServicePackagesToShop = coreModel.HasPublishedServicePackagesToShop,
                IanaTimeZoneName = coreModel.IanaTimeZoneName,
                WindowsTimeZoneId = coreModel.WindowsTimeZoneId
            };
        }

        public static IList<CentralServerConfig> ToWcfModel(this IList<BusinessCenter.Core.Model.CentralServerConfig> coreModels)
        {
            if (coreModels == null) 
                return null;
            // A null list gives null, while an empty list gives a new empty list, so callers can
            // still tell the two apart.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<CentralServerConfig> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.CentralServerConfig> coreModel)
        {
            // Each entry runs through the single-object ToWcfModel, so a null entry stays null in
            // the array. TotalCount is not recomputed from Entries.
            return coreModel == null ? null : new MultipleResult<CentralServerConfig> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
