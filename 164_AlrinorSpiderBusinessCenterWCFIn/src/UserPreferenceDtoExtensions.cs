/*
 * Maps user preferences between the WCF and core UserPreferenceDto types. These include
 * NtripCaster, NotificationChannels, dashboard panel order, the map layer members, last Xpos
 * position and basemap style. NtripCaster and NotificationChannels pass through their own
 * converter overloads in both directions, while the other members are copied directly. Null input
 * yields null, and the list and MultipleResult overloads reuse the single-object mappers for each
 * element.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class UserPreferenceDtoExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserPreferenceDto ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPreferenceDto wcfModel)
        {
            if (wcfModel == null) return null;
            var coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserPreferenceDto();
            // NtripCaster and NotificationChannels are converted by the ToCoreModel overloads that
            // match their property types; the remaining members are assigned straight across.
            coreModel.NtripCaster = wcfModel.NtripCaster.ToCoreModel();
            coreModel.NotificationChannels = wcfModel.NotificationChannels.ToCoreModel();
            // DashboardPanelOrder and the layer members are assigned without conversion, so both
            // models end up holding the same values.
            coreModel.DashboardPanelOrder = wcfModel.DashboardPanelOrder;
            coreModel.RealTimeLayers = wcfModel.RealTimeLayers;
            coreModel.RealTimeClusterLayers = wcfModel.RealTimeClusterLayers;
            coreModel.RealTimeCellLayers = wcfModel.RealTimeCellLayers;
            coreModel.SiteMapLayers = wcfModel.SiteMapLayers;
            coreModel.LastXposPosition = wcfModel.LastXposPosition;
            coreModel.BasemapStyle = wcfModel.BasemapStyle;
            return coreModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserPreferenceDto> ToCoreModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPreferenceDto> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Mirrors ToCoreModel member for member, so a core preference mapped to WCF and back keeps
        /// every member copied here, provided the nested converters round-trip too.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPreferenceDto ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserPreferenceDto coreModel)
        {
            if (coreModel == null) return null;
            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPreferenceDto();
            wcfModel.NtripCaster = coreModel.NtripCaster.ToWcfModel();
            wcfModel.NotificationChannels = coreModel.NotificationChannels.ToWcfModel();
            wcfModel.DashboardPanelOrder = coreModel.DashboardPanelOrder;
            wcfModel.RealTimeLayers = coreModel.RealTimeLayers;
            wcfModel.RealTimeClusterLayers = coreModel.RealTimeClusterLayers;
            wcfModel.RealTimeCellLayers = coreModel.RealTimeCellLayers;
            wcfModel.SiteMapLayers = coreModel.SiteMapLayers;
            wcfModel.LastXposPosition = coreModel.LastXposPosition;
            wcfModel.BasemapStyle = coreModel.BasemapStyle;
            return wcfModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPreferenceDto> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserPreferenceDto> coreModels)
        {
            if (coreModels == null) return null;
            // Each element goes through ToWcfModel, so null elements stay null and order is kept.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPreferenceDto> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Dtos.UserPreferenceDto> coreModel) {
            if (coreModel == null) return null;
            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPreferenceDto>();
            wcfModel.TotalCount = coreModel.TotalCount;
            // TotalCount is copied rather than counted, so it may differ from the number of
            // Entries; a null Entries makes Select throw ArgumentNullException.
            wcfModel.Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray();
            return wcfModel;
        }
    }
}
