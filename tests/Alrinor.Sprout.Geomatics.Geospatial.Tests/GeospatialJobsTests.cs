/*
 * Drives the geospatial service clients against a LocalServer. Each test serves capabilities XML
 * that advertises an operation address on the same server, initializes the client, and fetches
 * tiles, features or records. It then checks both the parsed result and the address that was
 * actually requested. The capabilities strings are filled in after the server starts because they
 * embed its BaseAddress. The handlers read the captured variable only when a request arrives. One
 * test reads an EPSG history row through reflection instead of a database.
 */
using System;
using System.Data;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Geomatics.Geospatial.Csw;
using Alrinor.Sprout.Geomatics.Geospatial.Epsg;
using Alrinor.Sprout.Geomatics.Geospatial.Wfs;
using Alrinor.Sprout.Geomatics.Geospatial.Wms;
using Alrinor.Sprout.Geomatics.Geospatial.Wmts;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Geospatial.Tests
{
    public class GeospatialJobsTests
    {
        /// <summary>
        /// These bytes are served as the image body by the tile handlers. The tests compare each
        /// fetched stream with them byte for byte, so any re-encoding or truncation fails.
        /// </summary>
        private static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2, 3 };

        [Fact]
        public void Wms_TileIsRequestedFromTheAdvertisedGetMapAddress()
        {
            // Declared before the server so the handler lambda can capture it. It is assigned once
            // BaseAddress is known, which is before any request is made.
            string capabilities = null;
            // Requests whose REQUEST parameter is GetMap get the image. Everything else, including
            // the capabilities request to the wms path, gets the capabilities XML.
            using (var server = new LocalServer(request =>
                request.QueryString["REQUEST"] == "GetMap"
                    ? Tuple.Create("image/png", Png)
                    : LocalServer.Xml(capabilities)))
            {
                // The GetMap OnlineResource points at "map?", a different path from the "wms"
                // address the client is created with, so the later path check proves the
                // advertised address is used. The single queryable layer "roads" sits under a root
                // layer that has a title but no name.
                capabilities =
                    "<WMS_Capabilities xmlns=\"http://www.opengis.net/wms\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" version=\"1.3.0\">" +
                    "<Service><Name>WMS</Name><Title>Test maps</Title></Service>" +
                    "<Capability><Request><GetMap><Format>image/png</Format><DCPType><HTTP><Get>" +
                    "<OnlineResource xlink:href=\"" + server.BaseAddress + "map?\"/></Get></HTTP></DCPType></GetMap></Request>" +
                    "<Layer><Title>Root</Title><CRS>EPSG:4326</CRS><Layer queryable=\"1\"><Name>roads</Name><Title>Roads</Title>" +
                    "<EX_GeographicBoundingBox><westBoundLongitude>7</westBoundLongitude><eastBoundLongitude>9</eastBoundLongitude>" +
                    "<southBoundLatitude>46</southBoundLatitude><northBoundLatitude>48</northBoundLatitude></EX_GeographicBoundingBox>" +
                    "</Layer></Layer></Capability></WMS_Capabilities>";

                var wms = new WmsServer("test", server.BaseAddress + "wms");
                // Initialize reads the capabilities from the server, and the version attribute
                // 1.3.0 must come out as WmsVersion.Version130.
                Assert.True(wms.Initialize());
                Assert.Equal(WmsVersion.Version130, wms.WmsVersion);
                Assert.Equal("Test maps", wms.Title);
                // Single fails on zero or several layers, so only the named child layer may be
                // listed under the root.
                Assert.Equal("roads", wms.Layer.Layers.Single().Name);

                // Tiles are requested in EPSG:4326, the CRS that the root layer advertises.
                var tiles = new WmsTileSource(wms, "EPSG:4326", null);
                var tile = tiles.GetTileDefinition(47.0, 8.0, 10);
                var target = new MemoryStream();
                // FetchTile is asynchronous. Blocking with GetAwaiter().GetResult() makes any
                // exception surface unwrapped rather than as an AggregateException.
                tiles.FetchTile(tile, target, CancellationToken.None).GetAwaiter().GetResult();

                Assert.Equal(Png, target.ToArray());
                // Requests grows in arrival order, so Last is the GetMap call made by FetchTile.
                var getMap = server.Requests.Last();
                Assert.Equal("/map", getMap.AbsolutePath);
                // Only the presence of a bounding box is checked, not its values, and the
                // parameter name is compared case-insensitively.
                Assert.Contains("BBOX=", getMap.Query, StringComparison.OrdinalIgnoreCase);
            }
        }

        [Fact]
        public void Wfs_FeaturesAreQueriedFromTheAdvertisedGetFeatureAddress()
        {
            string capabilities = null;
            // The "/features" path answers with a one-member WFS 1.1 feature collection. Any other
            // path, including the capabilities request, gets the capabilities.
            using (var server = new LocalServer(request =>
                request.Url.AbsolutePath == "/features"
                    ? LocalServer.Xml("<wfs:FeatureCollection xmlns:wfs=\"http://www.opengis.net/wfs\"><gml:featureMember xmlns:gml=\"http://www.opengis.net/gml\"><roads/></gml:featureMember></wfs:FeatureCollection>")
                    : LocalServer.Xml(capabilities)))
            {
                // The capabilities advertise separate GetFeature and DescribeFeatureType addresses
                // and one feature type with a DefaultSRS. They also list BBOX among the spatial
                // operators, which ImplementsBoundingBox is expected to reflect.
                capabilities =
                    "<wfs:WFS_Capabilities xmlns:wfs=\"http://www.opengis.net/wfs\" xmlns:ows=\"http://www.opengis.net/ows\" xmlns:ogc=\"http://www.opengis.net/ogc\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" version=\"1.1.0\">" +
                    "<ows:ServiceIdentification><ows:Title>Test features</ows:Title></ows:ServiceIdentification>" +
                    "<ows:OperationsMetadata><ows:Operation name=\"GetFeature\"><ows:DCP><ows:HTTP><ows:Get xlink:href=\"" + server.BaseAddress + "features?\"/></ows:HTTP></ows:DCP></ows:Operation>" +
                    "<ows:Operation name=\"DescribeFeatureType\"><ows:DCP><ows:HTTP><ows:Get xlink:href=\"" + server.BaseAddress + "describe?\"/></ows:HTTP></ows:DCP></ows:Operation></ows:OperationsMetadata>" +
                    "<wfs:FeatureTypeList><wfs:FeatureType><wfs:Name>roads</wfs:Name><wfs:Title>Roads</wfs:Title><wfs:DefaultSRS>urn:ogc:def:crs:EPSG::4326</wfs:DefaultSRS></wfs:FeatureType></wfs:FeatureTypeList>" +
                    "<ogc:Filter_Capabilities><ogc:Spatial_Capabilities><ogc:SpatialOperators><ogc:SpatialOperator name=\"BBOX\"/></ogc:SpatialOperators></ogc:Spatial_Capabilities></ogc:Filter_Capabilities>" +
                    "</wfs:WFS_Capabilities>";

                var wfs = new WfsServer("test", server.BaseAddress + "wfs");
                Assert.True(wfs.Initialize());
                Assert.Equal(WfsVersion.Version110, wfs.WfsVersion);
                Assert.Equal("Test features", wfs.Title);
                Assert.True(wfs.ImplementsBoundingBox);
                var roads = wfs.Features.Single();
                Assert.Equal("Roads", roads.Title);
                // GetSrsName must return the DefaultSRS text unchanged, in its urn form.
                Assert.Equal("urn:ogc:def:crs:EPSG::4326", roads.GetSrsName());

                // The third argument becomes STARTINDEX, as
                // Wfs_PagesAreRequestedFromTheirStartIndex shows.
                var result = wfs.GetFeature(roads, null, 0, 10, null, null);

                // The result is the root of the served document. It is checked by local name only,
                // so the namespace does not matter.
                Assert.Equal("FeatureCollection", result.Name.LocalName);
                var query = server.Requests.Last();
                Assert.Equal("/features", query.AbsolutePath);
                // The type name is matched case-sensitively here, unlike the BBOX check in the WMS
                // test.
                Assert.Contains("TYPENAME=roads", query.Query);
            }
        }

        [Fact]
        public void Csw_RecordsAreSearchedAtTheAdvertisedGetRecordsAddress()
        {
            string capabilities = null;
            // The handler fills this with the POST body, so the test can inspect the query the
            // client built.
            string posted = null;
            using (var server = new LocalServer(request =>
            {
                // The capabilities are fetched without POST and only the GetRecords search is
                // posted, so this branch tells the two apart by method.
                if (request.HttpMethod != "POST")
                {
                    return LocalServer.Xml(capabilities);
                }

                posted = new StreamReader(request.InputStream).ReadToEnd();
                // The response reports 3 matches, 1 returned and next record 2, and those numbers
                // are what the out parameters must carry.
                return LocalServer.Xml(
                    "<csw:GetRecordsResponse xmlns:csw=\"http://www.opengis.net/cat/csw/2.0.2\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\" xmlns:dct=\"http://purl.org/dc/terms/\">" +
                    "<csw:SearchResults numberOfRecordsMatched=\"3\" numberOfRecordsReturned=\"1\" nextRecord=\"2\">" +
                    "<csw:Record><dc:identifier>r1</dc:identifier><dc:title>Orthophoto</dc:title><dc:subject>imagery</dc:subject>" +
                    "<dct:abstract>Aerial images</dct:abstract><dct:references scheme=\"WMS\">http://maps/wms</dct:references></csw:Record>" +
                    "</csw:SearchResults></csw:GetRecordsResponse>");
            }))
            {
                // GetRecords is advertised only with a POST address, which points at "records".
                capabilities =
                    "<csw:Capabilities xmlns:csw=\"http://www.opengis.net/cat/csw/2.0.2\" xmlns:ows=\"http://www.opengis.net/ows\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" version=\"2.0.2\">" +
                    "<ows:ServiceIdentification><ows:Title>Test catalogue</ows:Title></ows:ServiceIdentification>" +
                    "<ows:OperationsMetadata><ows:Operation name=\"GetRecords\"><ows:DCP><ows:HTTP><ows:Post xlink:href=\"" + server.BaseAddress + "records\"/></ows:HTTP></ows:DCP></ows:Operation></ows:OperationsMetadata>" +
                    "</csw:Capabilities>";

                var csw = new CswServer("test", server.BaseAddress + "csw");
                Assert.True(csw.Initialize());
                Assert.Equal("Test catalogue", csw.Title);

                // The client wraps the search text "photo" in % wildcards inside an ogc:Literal,
                // as the assertion on the posted body confirms.
                csw.GetRecords("photo", 1, 10, out var records, out var next, out var matched);

                Assert.Contains("<ogc:Literal>%photo%</ogc:Literal>", posted);
                Assert.Equal("/records", server.Requests.Last().AbsolutePath);
                // matched comes from numberOfRecordsMatched, and next comes from nextRecord.
                Assert.Equal(3, matched);
                Assert.Equal(2, next);
                var record = records.Single();
                // Record fields come from Dublin Core elements: identifier goes to Id, title to
                // Title, abstract to Description and subject to Keywords. Each references element
                // becomes a resource Url.
                Assert.Equal("r1", record.Id);
                Assert.Equal("Orthophoto", record.Title);
                Assert.Equal("Aerial images", record.Description);
                Assert.Equal(new[] { "imagery" }, record.Keywords);
                Assert.Equal("http://maps/wms", record.Resources.Single().Url);
            }
        }

        [Fact]
        public void Wmts_TileIsRequestedFromTheAdvertisedGetTileAddress()
        {
            string capabilities = null;
            // The "/tiles" path gets the image, and other paths get the capabilities.
            using (var server = new LocalServer(request =>
                request.Url.AbsolutePath == "/tiles"
                    ? Tuple.Create("image/png", Png)
                    : LocalServer.Xml(capabilities)))
            {
                // GetTile is advertised at "tiles?" with KVP encoding allowed, so the tile address
                // is built from query parameters. The single tile matrix set "g" has one level,
                // identifier 0, with a 1 × 1 matrix of 256-pixel tiles, which makes tile 0, 0, 0
                // the only one.
                capabilities =
                    "<Capabilities xmlns=\"http://www.opengis.net/wmts/1.0\" xmlns:ows=\"http://www.opengis.net/ows/1.1\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" version=\"1.0.1\">" +
                    "<ows:ServiceIdentification><ows:Title>Test tiles</ows:Title></ows:ServiceIdentification>" +
                    "<ows:OperationsMetadata><ows:Operation name=\"GetTile\"><ows:DCP><ows:HTTP><ows:Get xlink:href=\"" + server.BaseAddress + "tiles?\">" +
                    "<ows:Constraint name=\"encoding\"><ows:AllowedValues><ows:Value>KVP</ows:Value></ows:AllowedValues></ows:Constraint>" +
                    "</ows:Get></ows:HTTP></ows:DCP></ows:Operation></ows:OperationsMetadata>" +
                    "<Contents><Layer><ows:Title>Roads</ows:Title><ows:Identifier>roads</ows:Identifier>" +
                    "<Style isDefault=\"true\"><ows:Identifier>default</ows:Identifier></Style><Format>image/png</Format>" +
                    "<TileMatrixSetLink><TileMatrixSet>g</TileMatrixSet></TileMatrixSetLink></Layer>" +
                    "<TileMatrixSet><ows:Identifier>g</ows:Identifier><ows:SupportedCRS>urn:ogc:def:crs:EPSG::3857</ows:SupportedCRS>" +
                    "<TileMatrix><ows:Identifier>0</ows:Identifier><ScaleDenominator>559082264.0287178</ScaleDenominator>" +
                    "<TopLeftCorner>-20037508.3427892 20037508.3427892</TopLeftCorner><TileWidth>256</TileWidth><TileHeight>256</TileHeight>" +
                    "<MatrixWidth>1</MatrixWidth><MatrixHeight>1</MatrixHeight></TileMatrix></TileMatrixSet></Contents></Capabilities>";

                var wmts = new WmtsServer("test", server.BaseAddress + "wmts");
                Assert.True(wmts.Initialize(true));
                Assert.Equal("Test tiles", wmts.Title);
                // Layers and TileMatrixSets are keyed collections, and the set is looked up by its
                // identifier "g".
                var layer = wmts.Layers.Values.Single();
                var tileMatrixSet = wmts.TileMatrixSets["g"];

                // The layer's default style is its only style, so Single picks it.
                var tiles = new WmtsTileSource(wmts, layer, tileMatrixSet, layer.Styles.Values.Single(), null);
                var target = new MemoryStream();
                // 256 matches the TileWidth and TileHeight given in the capabilities.
                tiles.FetchTile(new TileDefinition(0, 0, 0, tiles, 256), target, CancellationToken.None).GetAwaiter().GetResult();

                Assert.Equal(Png, target.ToArray());
                var getTile = server.Requests.Last();
                Assert.Equal("/tiles", getTile.AbsolutePath);
                Assert.Contains("layer=roads", getTile.Query);
                // This is a plain substring match, so the parameters must appear in exactly this
                // order and in lower case.
                Assert.Contains("tilematrixset=g&tilematrix=0&tilerow=0&tilecol=0", getTile.Query);
            }
        }

        [Fact]
        public void Epsg_VersionHistoryRowIsReadIntoItsRecord()
        {
            // The reader's queries and OLE DB provider are hidden strings (not decoded here), so its row reading
            // is driven with a row of the EPSG version history table.
            var table = new DataTable();
            // The columns are added without a type, so they hold strings, like the values added
            // below.
            foreach (var column in new[] { "VERSION_NUMBER", "VERSION_DATE_ACCURACY", "VERSION_DESCRIPTION", "VERSION_DATE" })
            {
                table.Columns.Add(column);
            }

            // Looks up the non-public static GetEpsgVersionHistory overload that takes a single
            // object. Rows.Add returns the new DataRow, and that row is what is passed in.
            var readRow = typeof(EpsgConnection).GetMethod("GetEpsgVersionHistory", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(object) }, null);
            var record = (EpsgVersionHistory)readRow.Invoke(null, new object[] { table.Rows.Add("9", "day", "Ellipsoids added", "2020-03-14") });

            Assert.Equal("9", record.VersionNumber);
            Assert.Equal("Ellipsoids added", record.VersionDescription);
            // The date string is parsed into a DateTime, while the accuracy value "day" is not
            // asserted.
            Assert.Equal(new DateTime(2020, 3, 14), record.VersionDate);
            // A row whose version number is no number gives no record.
            Assert.Null(readRow.Invoke(null, new object[] { table.Rows.Add("draft", "", "", "") }));
        }

        [Fact]
        public void GenericTiles_AreRequestedThroughTheNamedZoomXAndYPlaceholders()
        {
            // Every request gets the image, so only the requested path is checked.
            using (var server = new LocalServer(request => Tuple.Create("image/png", Png)))
            {
                // The class summary's template style: {z}, {x} and {y}; rows are counted from the south.
                var tiles = new GenericTiledMapSource("base map", server.BaseAddress + "{z}/{x}/{y}.png", null);
                var target = new MemoryStream();

                // The path keeps zoom 2 and column 1 but turns row 3 into 0. At zoom 2 there are
                // 2^2 = 4 rows, and 4 − 1 − 3 = 0. Unlike the other tile tests, this one asserts
                // that FetchTile returns true.
                Assert.True(tiles.FetchTile(new TileDefinition(2, 1, 3, tiles, 256), target, CancellationToken.None).GetAwaiter().GetResult());

                Assert.Equal(Png, target.ToArray());
                Assert.Equal("/2/1/0.png", server.Requests.Last().AbsolutePath);
            }
        }

        [Fact]
        public void Wfs_PagesAreRequestedFromTheirStartIndex()
        {
            string capabilities = null;
            // The "/features" path answers with a WFS 2.0 collection using wfs:member. Other paths
            // get the capabilities.
            using (var server = new LocalServer(request =>
                request.Url.AbsolutePath == "/features"
                    ? LocalServer.Xml("<wfs:FeatureCollection xmlns:wfs=\"http://www.opengis.net/wfs/2.0\"><wfs:member><roads/></wfs:member></wfs:FeatureCollection>")
                    : LocalServer.Xml(capabilities)))
            {
                // Version 2.0.0 uses DefaultCRS instead of DefaultSRS and lists no filter
                // capabilities.
                capabilities =
                    "<wfs:WFS_Capabilities xmlns:wfs=\"http://www.opengis.net/wfs/2.0\" xmlns:ows=\"http://www.opengis.net/ows/1.1\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" version=\"2.0.0\">" +
                    "<ows:ServiceIdentification><ows:Title>Test features</ows:Title></ows:ServiceIdentification>" +
                    "<ows:OperationsMetadata><ows:Operation name=\"GetFeature\"><ows:DCP><ows:HTTP><ows:Get xlink:href=\"" + server.BaseAddress + "features?\"/></ows:HTTP></ows:DCP></ows:Operation>" +
                    "<ows:Operation name=\"DescribeFeatureType\"><ows:DCP><ows:HTTP><ows:Get xlink:href=\"" + server.BaseAddress + "describe?\"/></ows:HTTP></ows:DCP></ows:Operation></ows:OperationsMetadata>" +
                    "<wfs:FeatureTypeList><wfs:FeatureType><wfs:Name>roads</wfs:Name><wfs:Title>Roads</wfs:Title><wfs:DefaultCRS>urn:ogc:def:crs:EPSG::4326</wfs:DefaultCRS></wfs:FeatureType></wfs:FeatureTypeList>" +
                    "</wfs:WFS_Capabilities>";

                var wfs = new WfsServer("test", server.BaseAddress + "wfs");
                Assert.True(wfs.Initialize());
                Assert.Equal(WfsVersion.Version200, wfs.WfsVersion);
                var roads = wfs.Features.Single();

                // Two pages of 10 are requested, the first starting at 0 and the second at 10.
                // Each page's query is read from the last request right after its call.
                wfs.GetFeature(roads, null, 0, 10, null, null);
                var firstPage = server.Requests.Last().Query;
                wfs.GetFeature(roads, null, 10, 10, null, null);
                var secondPage = server.Requests.Last().Query;

                // Compared case-insensitively because the case of the parameter name is left to
                // the client.
                Assert.Contains("STARTINDEX=0", firstPage, StringComparison.OrdinalIgnoreCase);
                Assert.Contains("STARTINDEX=10", secondPage, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
