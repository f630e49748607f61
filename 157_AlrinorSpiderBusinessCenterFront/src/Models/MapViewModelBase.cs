/*
 * Shared base for map view models: it holds the map's starting longitude, latitude and zoom and
 * its satellite-map availability. LoadMapSettingsFromConfiguration fills these from per-user map
 * settings. A static helper turns WKB geography bytes into indented, camelCase GeoJSON.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Newtonsoft.Json;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public abstract class MapViewModelBase
    {
        public virtual double MapOriginLong { get; set; }
        public virtual double MapOriginLat { get; set; }
        public virtual double MapOriginZoom { get; set; }
        public SatelliteMapAvailabilityFlags SatelliteMapAvailability { get; set; }

        /// <summary>
        /// Copies the settings as they come. The numeric availability is cast to the flags enum
        /// without any check, so any combination of bits passes through.
        /// </summary>
        internal void LoadMapSettingsFromConfiguration(UserMapsResult settings)
        {
            MapOriginLong = settings.MapOriginLong;
            MapOriginLat = settings.MapOriginLat;
            MapOriginZoom = settings.MapOriginZoom;
            SatelliteMapAvailability = (SatelliteMapAvailabilityFlags)settings.SatelliteMapAvailabilityNumeric;
        }

        /// <summary>
        /// Convert wkb geography data to geojson
        /// </summary>
        internal static string GetGeoJsonFromWkbGeography(byte[] geography)
        {
            // Null or empty input yields an empty string instead of JSON, so callers get no
            // geometry rather than an exception.
            if (geography == null || geography.Length == 0)
            {
                return string.Empty;
            }

            var reader = new WKBReader();
            Geometry polyVal = reader.Read(geography);

            var writer = new GeoJsonWriter
            {
                SerializerSettings = new JsonSerializerSettings()
                {
                    Formatting = Formatting.Indented,
                    ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver(),
                }
            };
            return writer.Write(polyVal);
        }
    }
}
