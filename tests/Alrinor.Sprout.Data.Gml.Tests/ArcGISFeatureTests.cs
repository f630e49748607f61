/*
 * Checks the conversion between ArcGIS Runtime features and catalog entities, in both directions.
 * The import test builds an in-memory feature table with point, multipoint and polyline features,
 * and expects technical points and a line carrying their attributes, layer and radian positions.
 * The export test stores one point in a temporary project and expects a portal item whose web map
 * holds a feature layer with that point back in degrees. In both directions the catalog's X is
 * latitude and its Y is longitude, the reverse of the map point's X and Y.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Esri;
using Alrinor.Sprout.Data.Gml.Export.Esri;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Session;
using Esri.ArcGISRuntime.Data;
using Esri.ArcGISRuntime.Geometry;
using Esri.ArcGISRuntime.Mapping;
using Esri.ArcGISRuntime.Portal;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Operations.Tests.Workspace;

namespace Alrinor.Sprout.Data.Gml.Tests
{
    public class ArcGISFeatureTests
    {
        [Fact]
        public void Imports_the_points_and_lines_of_a_feature_table_with_their_attributes()
        {
            // Two fields, a text name and a 32-bit integer lanes. The table title becomes the
            // layer name of every imported entity.
            var table = new FeatureCollectionTable(
                new[] { new Field(FieldType.Text, "name", "Name", 48, null, true, true), new Field(FieldType.Int32, "lanes", null, 0, null, true, false) },
                GeometryType.Point, SpatialReferences.Wgs84, true, false) { Title = "roads" };
            // lanes is given as the string "2", and the import stores it as the integer 2 to match
            // the field type.
            var point = table.CreateFeature(new Dictionary<string, object> { ["name"] = "km 1", ["lanes"] = "2" }, new MapPoint(8.5, 47.25, 410.0, SpatialReferences.Wgs84));
            // A multipoint with one point also becomes a technical point; this feature has no
            // lanes value.
            var secondPoint = table.CreateFeature(new Dictionary<string, object> { ["name"] = "km 2" }, new Multipoint(new[] { new MapPoint(8.6, 47.3, SpatialReferences.Wgs84) }, SpatialReferences.Wgs84));
            var polylineBuilder = new PolylineBuilder(SpatialReferences.Wgs84);
            polylineBuilder.AddPart(new[] { new MapPoint(8.5, 47.25, SpatialReferences.Wgs84), new MapPoint(8.6, 47.3, SpatialReferences.Wgs84) });
            var line = table.CreateFeature(new Dictionary<string, object> { ["name"] = "Main" }, polylineBuilder.ToGeometry());
            var dataSource = new DataSource { Name = "roads" };

            // attributes collects the field names seen across all features.
            Assert.True(ArcGISFeatureImport.TryCreateEntities(new FeatureQueryResult(new[] { point, secondPoint, line }), dataSource, out IList<Entity> entities, out IDictionary<string, object> attributes));

            var technicalPoint = Assert.IsType<TechnicalPoint>(entities[0]);
            // Latitude 47.25 degrees becomes 47.25 × π / 180 ≈ 0.8247 radians in X, and longitude
            // goes to Y.
            Assert.Equal(47.25 * System.Math.PI / 180, technicalPoint.GetX(), 9);
            Assert.Equal(8.5 * System.Math.PI / 180, technicalPoint.GetY(), 9);
            Assert.Equal(410.0, technicalPoint.GetZ(), 6);
            Assert.Equal("roads", technicalPoint.AbstractPoint.Layer.Name);
            Assert.Equal(2, technicalPoint.AbstractPoint.CodeInstances.Single().Attributes["lanes"]);
            var second = Assert.IsType<TechnicalPoint>(entities[1]);
            Assert.Equal(47.3 * System.Math.PI / 180, second.GetX(), 9);
            Assert.Equal("km 2", second.AbstractPoint.CodeInstances.Single().Attributes["name"]);
            // A value missing from a feature is left out rather than stored as null.
            Assert.False(second.AbstractPoint.CodeInstances.Single().Attributes.ContainsKey("lanes"));
            var importedLine = Assert.IsType<Line>(entities[2]);
            Assert.Equal("Main", importedLine.CodeInstances.Single().Attributes["name"]);
            Assert.Equal("roads", importedLine.Layer.Name);
            Assert.Equal(new[] { "lanes", "name" }, attributes.Keys.OrderBy(k => k));
        }

        [Fact]
        public void Exports_the_catalog_points_as_a_web_map_layer_of_the_portal()
        {
            using (var workspace = new TempWorkspace())
            {
                var session = SessionManager.Instance.ActiveSession;
                var project = workspace.Project;
                var technicalPoint = new TechnicalPoint
                {
                    AbstractPoint = new AbstractPoint("P1"),
                    PointRole = PointRole.Control,
                    Position = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84), 47.25 * System.Math.PI / 180, 8.5 * System.Math.PI / 180, 410.0, DimensionKind.XYZ),
                };
                using (var unit = project.Catalog.BeginReadWrite())
                {
                    unit.Put((AbstractPoint)technicalPoint.AbstractPoint);
                    unit.Put(technicalPoint);
                }

                var context = new DataContext(session, project, new ApplicationInformation("Sprout", "1.0", "Alrinor", "http://localhost"));
                var portal = new ArcGISPortal(new Uri("https://portal.example.com"));

                // Result blocks until the asynchronous export finishes; the last two arguments are
                // passed as null.
                PortalItem item = new ArcGISFeatureExport(context).ExportMap(new PortalUser(portal, "surveyor"), "Survey", null, null).Result;

                Assert.Same(item, portal.Items.Single());
                // The title passed to the export is also the item's only tag.
                Assert.Equal(new[] { "Survey" }, item.Tags);
                var layer = Assert.IsType<FeatureCollectionLayer>(((Map)item.Content).OperationalLayers.Single());
                var table = layer.FeatureCollection.Tables.Single();
                var feature = table.QueryFeaturesAsync(new QueryParameters()).Result.Single();
                var mapPoint = Assert.IsType<MapPoint>(feature.Geometry);
                // The point comes back in degrees, with longitude 8.5 as X and latitude 47.25 as
                // Y, to six decimals.
                Assert.Equal(8.5, mapPoint.X, 6);
                Assert.Equal(47.25, mapPoint.Y, 6);
            }
        }
    }
}
