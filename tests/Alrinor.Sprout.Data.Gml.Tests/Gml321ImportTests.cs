/*
 * Exercises the polygon and line string readers of Gml321Import on GML 3.2 fragments. Coordinates
 * are geographic degrees and come back in radians with the axes swapped: the second value of each
 * tuple becomes X and the first becomes Y. Each test also checks ring counts or shows a reader
 * refusing an element of the wrong kind.
 */
using System.Linq;
using System.Xml.Linq;
using Alrinor.Sprout.Data.Gml.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Xunit;

namespace Alrinor.Sprout.Data.Gml.Tests
{
    public class Gml321ImportTests
    {
        private const string Gml = "xmlns:gml=\"http://www.opengis.net/gml/3.2\"";

        /// <summary>
        /// Degrees-to-radians factor used to express the expected coordinates.
        /// </summary>
        private const double Deg = System.Math.PI / 180;

        // Without a converter only geographic (WGS84 degree) coordinates are read.
        private static Gml321Import CreateImport() => new Gml321Import { NativeCoordinateSystemKind = CoordinateSystemKind.Geographic };

        [Fact]
        public void ReadsPolygonWithHoleFromPosLists()
        {
            // srsDimension 3 splits each posList into triples: the exterior's 15 values give 5
            // positions and the interior's 12 give 4.
            var element = XElement.Parse(
                "<gml:Polygon " + Gml + " gml:id=\"p1\"><gml:exterior><gml:LinearRing>" +
                "<gml:posList srsDimension=\"3\">0 0 1 0 10 1 10 10 1 10 0 1 0 0 1</gml:posList></gml:LinearRing></gml:exterior>" +
                "<gml:interior><gml:LinearRing><gml:posList srsDimension=\"3\">2 2 1 2 4 1 4 4 1 2 2 1</gml:posList></gml:LinearRing></gml:interior>" +
                "</gml:Polygon>");

            Assert.True(CreateImport().TryGetPolygon(element, null, out Polygon polygon));

            Assert.Equal(1, polygon.OuterBoundaryCount);
            Assert.Equal(1, polygon.InnerBoundaryCount);
            var outer = polygon.OuterBoundaries.Single().GetConstructionVertices().ToList();
            Assert.Equal(5, outer.Count);
            // The exterior tuple "0 10 1" is the one matched: its second value 10 becomes X = 10 ×
            // π/180 ≈ 0.1745, and its first value 0 becomes Y.
            Assert.Contains(outer, p => System.Math.Abs(p.GetX() - 10 * Deg) < 1e-12 && p.GetY() == 0);
        }

        [Fact]
        public void ReadsLineStringFromPosElementsAndRejectsOtherElements()
        {
            var import = CreateImport();
            var element = XElement.Parse(
                "<gml:LineString " + Gml + "><gml:pos>1 2 3</gml:pos><gml:pos>4 5 6</gml:pos></gml:LineString>");

            Assert.True(import.TryGetCurveFromLineString(element, null, out ICurve curve));
            var vertices = curve.GetConstructionVertices().ToList();
            Assert.Equal(2, vertices.Count);
            // From pos "1 2 3", X = 2 × π/180 and Y = 1 × π/180; the third value is not checked
            // here.
            Assert.Equal(2 * Deg, vertices[0].GetX(), 12);
            Assert.Equal(1 * Deg, vertices[0].GetY(), 12);

            // A Point holding a single pos is refused by the line string reader.
            Assert.False(import.TryGetCurveFromLineString(XElement.Parse("<gml:Point " + Gml + "><gml:pos>1 2</gml:pos></gml:Point>"), null, out curve));
        }
    }
}
