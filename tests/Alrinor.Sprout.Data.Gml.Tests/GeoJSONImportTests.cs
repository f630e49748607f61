/*
 * Checks that GeoJSON feature collections become domain entities through
 * GeoJSONImport.TryCreateEntities. Each test turns a JSON string into a FeatureCollection via
 * ReadFile, passes it to the importer with a layer name and a DataSource, then inspects the
 * returned entities and attribute dictionary. Point features cover positions and attributes, a
 * polygon covers ring handling, and a null DataSource covers refusal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Gml.Import.GeoJson;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using GeoJSON.Net.Feature;
using Newtonsoft.Json;
using Xunit;

namespace Alrinor.Sprout.Data.Gml.Tests
{
    public class GeoJSONImportTests
    {
        /// <summary>
        /// Two point features: the first has a height and three text properties, the second is
        /// two-dimensional with an empty property object, so both the full and the bare paths are
        /// exercised.
        /// </summary>
        private const string Points =
            "{\"type\":\"FeatureCollection\",\"features\":[" +
            "{\"type\":\"Feature\",\"geometry\":{\"type\":\"Point\",\"coordinates\":[8.5,47.25,410.5]},\"properties\":{\"id\":\"12\",\"w\":\"1.5\",\"kind\":\"tree\"}}," +
            "{\"type\":\"Feature\",\"geometry\":{\"type\":\"Point\",\"coordinates\":[8.75,47.5]},\"properties\":{}}]}";

        // Reads the file the way GeoJSONDataImport does: Json.NET into a FeatureCollection, then TryCreateEntities.
        private static FeatureCollection ReadFile(string json)
        {
            // A GUID name keeps concurrent runs from sharing a file, and the finally block deletes
            // the file even when deserialization throws.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            File.WriteAllText(path, json);
            try
            {
                using (var reader = new StreamReader(path))
                    return JsonConvert.DeserializeObject<FeatureCollection>(reader.ReadToEnd());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ImportsPointsWithWgs84PositionsAndAttributes()
        {
            var dataSource = new DataSource { Name = "points.json" };

            Assert.True(GeoJSONImport.TryCreateEntities(ReadFile(Points), "points", dataSource, out IList<Entity> entities, out IDictionary<string, object> attributes));

            List<TechnicalPoint> points = entities.OfType<TechnicalPoint>().ToList();
            Assert.Equal(2, points.Count);
            // The GeoJSON pair [8.5, 47.25] is swapped and converted to radians: X = 47.25 × π/180
            // ≈ 0.8247 and Y = 8.5 × π/180 ≈ 0.1484, while the third value 410.5 passes through
            // unchanged as Z.
            Assert.Equal(47.25 * System.Math.PI / 180, points[0].GetX(), 9);
            Assert.Equal(8.5 * System.Math.PI / 180, points[0].GetY(), 9);
            Assert.Equal(410.5, points[0].GetZ(), 9);
            // The entity keeps the very DataSource instance passed in, and its abstract point
            // lands on a layer named after the layer argument.
            Assert.Same(dataSource, points[0].DataSource);
            Assert.Equal("points", points[0].AbstractPoint.Layer.Name);
            // Only the feature with properties gets a code instance; an empty property object
            // leaves CodeInstances null rather than an empty collection.
            Assert.Single(points[0].AbstractPoint.CodeInstances);
            Assert.Null(points[1].AbstractPoint.CodeInstances);

            // Text values that parse as numbers are stored as numbers.
            Assert.Equal(12, attributes["id"]);
            // "1.5" becomes the double 1.5 while "12" became an int, and "tree", which parses as
            // neither, stays a string.
            Assert.Equal(1.5, attributes["w"]);
            Assert.Equal("tree", attributes["kind"]);
        }

        [Fact]
        public void ImportsThePolygonsLaterRingAsAHole()
        {
            const string square = "{\"type\":\"FeatureCollection\",\"features\":[{\"type\":\"Feature\",\"properties\":{},\"geometry\":{\"type\":\"Polygon\",\"coordinates\":[" +
                "[[8.0,47.0],[8.4,47.0],[8.4,47.4],[8.0,47.4],[8.0,47.0]],[[8.1,47.1],[8.1,47.2],[8.2,47.2],[8.2,47.1],[8.1,47.1]]]}}]}";

            Assert.True(GeoJSONImport.TryCreateEntities(ReadFile(square), "parcels", new DataSource(), out IList<Entity> entities, out _));

            // The outer ring and the later ring produce one Area entity whose Shape is a single
            // Polygon, not one shape per ring.
            var polygon = Assert.IsType<Alrinor.Sprout.Geometry.Shapes.Polygon>(Assert.IsType<Alrinor.Sprout.Dom.Features.Area>(entities.Single()).Shape);
            Assert.Equal(1, polygon.OuterBoundaryCount);
            Assert.Equal(1, polygon.InnerBoundaryCount);
        }

        [Fact]
        public void RefusesAnImportWithoutDataSource()
        {
            // Without a DataSource the call returns false, and entities is still an empty list
            // rather than null, so callers may enumerate it.
            Assert.False(GeoJSONImport.TryCreateEntities(ReadFile(Points), "points", null, out IList<Entity> entities, out _));
            Assert.Empty(entities);
        }
    }
}
