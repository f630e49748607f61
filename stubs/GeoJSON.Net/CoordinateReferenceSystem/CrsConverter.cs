// Stands in for GeoJSON.Net's CRS reading: a "name" crs becomes a NamedCRS; other kinds are not read.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GeoJSON.Net.CoordinateReferenceSystem
{
    public class CrsConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => typeof(ICRSObject).IsAssignableFrom(objectType);

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            var token = JObject.Load(reader);

            // A crs of any other type gives null here, while GeoJSON.Net reads a "link" crs as a
            // LinkedCRS.
            if (!string.Equals((string)token["type"], "name", StringComparison.OrdinalIgnoreCase))
                return null;

            return new NamedCRS(token["properties"]?.ToObject<Dictionary<string, object>>());
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
            throw new NotSupportedException();
    }
}
