// Stands in for GeoJSON.Net's FeatureCollection: a GeoJSON "FeatureCollection" object read by Json.NET.
using System.Collections.Generic;
using GeoJSON.Net.CoordinateReferenceSystem;
using Newtonsoft.Json;

namespace GeoJSON.Net.Feature
{
    public class FeatureCollection
    {
        [JsonProperty("crs")]
        [JsonConverter(typeof(CrsConverter))]
        public ICRSObject CRS { get; set; }

        [JsonProperty("features")]
        public List<Feature> Features { get; set; } = new List<Feature>();
    }
}
