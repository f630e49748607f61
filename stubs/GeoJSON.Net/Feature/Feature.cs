// Stands in for GeoJSON.Net's Feature: a GeoJSON "Feature" with its geometry, properties and optional CRS.
using System.Collections.Generic;
using GeoJSON.Net.CoordinateReferenceSystem;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;

namespace GeoJSON.Net.Feature
{
    public class Feature
    {
        [JsonProperty("crs")]
        [JsonConverter(typeof(CrsConverter))]
        public ICRSObject CRS { get; set; }

        [JsonProperty("geometry")]
        [JsonConverter(typeof(GeometryConverter))]
        public IGeometryObject Geometry { get; set; }

        [JsonProperty("properties")]
        public Dictionary<string, object> Properties { get; set; } = new Dictionary<string, object>();
    }
}
