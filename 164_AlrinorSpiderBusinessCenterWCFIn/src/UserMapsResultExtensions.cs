/*
 * Maps a user's map settings between the WCF and core UserMapsResult types: site-map and real-time
 * layer members, the last Xpos position, the map origin and zoom, and satellite map availability.
 * Every member except SatelliteMapAvailability is assigned as is, and that one goes through its
 * own converter overload in each direction. Null input returns null, and the list and
 * MultipleResult overloads reuse the single-object mappers.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class UserMapsResultExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.UserMapsResult ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.UserMapsResult wcfModel)
        {
            // Returning null here lets the list overload map null elements to null instead of
            // failing.
            if (wcfModel == null) return null;
            var coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.UserMapsResult();
            coreModel.SiteMapLayers = wcfModel.SiteMapLayers;
            coreModel.RealTimeLayers = wcfModel.RealTimeLayers;
            coreModel.RealTimeClusterLayers = wcfModel.RealTimeClusterLayers;
            coreModel.RealTimeCellLayers = wcfModel.RealTimeCellLayers;
            coreModel.LastXposPosition = wcfModel.LastXposPosition;
            // MapOriginLong, MapOriginLat and MapOriginZoom are copied unchanged, with no range
            // check or rounding.
            coreModel.MapOriginLong = wcfModel.MapOriginLong;
            coreModel.MapOriginLat = wcfModel.MapOriginLat;
            coreModel.MapOriginZoom = wcfModel.MapOriginZoom;
            // This is the only member passed through a converter overload; the others are plain
            // assignments, so they must be assignable across the two types as they stand.
            coreModel.SatelliteMapAvailability = wcfModel.SatelliteMapAvailability.ToCoreModel();
            return coreModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserMapsResult> ToCoreModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserMapsResult> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Inverse of ToCoreModel with the same member list; keep both in step when adding a
        /// member.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.UserMapsResult ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserMapsResult coreModel)
        {
            if (coreModel == null) return null;
            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.UserMapsResult();
            wcfModel.SiteMapLayers = coreModel.SiteMapLayers;
            wcfModel.RealTimeLayers = coreModel.RealTimeLayers;
            wcfModel.RealTimeClusterLayers = coreModel.RealTimeClusterLayers;
            wcfModel.RealTimeCellLayers = coreModel.RealTimeCellLayers;
            wcfModel.LastXposPosition = coreModel.LastXposPosition;
            wcfModel.MapOriginLong = coreModel.MapOriginLong;
            wcfModel.MapOriginLat = coreModel.MapOriginLat;
            wcfModel.MapOriginZoom = coreModel.MapOriginZoom;
            wcfModel.SatelliteMapAvailability = coreModel.SatelliteMapAvailability.ToWcfModel();
            return wcfModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserMapsResult> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserMapsResult> coreModels)
        {
            if (coreModels == null) return null;
            // The order and count of the input list are kept, and the result is a new list.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserMapsResult> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.UserMapsResult> coreModel) {
            if (coreModel == null) return null;
            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.UserMapsResult>();
            wcfModel.TotalCount = coreModel.TotalCount;
            // TotalCount is taken as given rather than counted from Entries; Select throws
            // ArgumentNullException if Entries is null.
            wcfModel.Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray();
            return wcfModel;
        }
    }
}
