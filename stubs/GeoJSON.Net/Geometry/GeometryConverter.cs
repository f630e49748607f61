// Stands in for GeoJSON.Net's geometry reading: builds the geometry named by a GeoJSON "type" from its coordinates.
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GeoJSON.Net.Geometry
{
    public class GeometryConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => typeof(IGeometryObject).IsAssignableFrom(objectType);

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) =>
            reader.TokenType == JsonToken.Null ? null : Read(JObject.Load(reader));

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
            throw new NotSupportedException();

        private static IGeometryObject Read(JObject geometry)
        {
            var type = (string)geometry["type"];
            var coordinates = geometry["coordinates"] as JArray;

            switch (type)
            {
                case "Point": return ToPoint(coordinates);
                case "MultiPoint": return new MultiPoint(coordinates.Select(c => ToPoint((JArray)c)).ToList());
                case "LineString": return ToLineString(coordinates);
                case "MultiLineString": return new MultiLineString(coordinates.Select(c => ToLineString((JArray)c)).ToList());
                case "Polygon": return ToPolygon(coordinates);
                case "MultiPolygon": return new MultiPolygon(coordinates.Select(c => ToPolygon((JArray)c)).ToList());
                case "GeometryCollection":
                    return new GeometryCollection(((JArray)geometry["geometries"]).Select(g => Read((JObject)g)).ToList());
                default: throw new JsonSerializationException($"Unknown GeoJSON geometry type '{type}'.");
            }
        }

        private static Point ToPoint(JArray position) => new Point(ToPosition(position));

        private static LineString ToLineString(JArray positions) =>
            new LineString(positions.Select(p => (IPosition)ToPosition((JArray)p)).ToList());

        private static Polygon ToPolygon(JArray rings) =>
            new Polygon(rings.Select(r => ToLineString((JArray)r)).ToList());

        // A GeoJSON position is [longitude, latitude] or [longitude, latitude, altitude].
        private static Position ToPosition(JArray position)
        {
            if (position == null || position.Count < 2)
                throw new JsonSerializationException("A GeoJSON position needs at least two numbers.");

            return new Position((double)position[1], (double)position[0], position.Count > 2 ? (double?)position[2] : null);
        }
    }
}
