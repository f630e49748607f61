using System.Linq;
using System.Xml.Linq;
using Alrinor.Sprout.Data.Gml.Import;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Xunit;

namespace Alrinor.Sprout.Data.Gml.Tests
{
    public class Gml321ImportTests
    {
        private const string Gml = "xmlns:gml=\"http://www.opengis.net/gml/3.2\"";

        [Fact]
        public void ReadsPolygonWithHoleFromPosLists()
        {
            var element = XElement.Parse(
                "<gml:Polygon " + Gml + " gml:id=\"p1\"><gml:exterior><gml:LinearRing>" +
                "<gml:posList srsDimension=\"3\">0 0 1 0 10 1 10 10 1 10 0 1 0 0 1</gml:posList></gml:LinearRing></gml:exterior>" +
                "<gml:interior><gml:LinearRing><gml:posList srsDimension=\"3\">2 2 1 2 4 1 4 4 1 2 2 1</gml:posList></gml:LinearRing></gml:interior>" +
                "</gml:Polygon>");

            Assert.True(new Gml321Import().TryGetPolygon(element, null, out Polygon polygon));

            Assert.Equal(1, polygon.OuterBoundaryCount);
            Assert.Equal(1, polygon.InnerBoundaryCount);
            var outer = polygon.OuterBoundaries.Single().GetConstructionVertices().ToList();
            Assert.Contains(outer, p => p.GetX() == 10 && p.GetY() == 0 && p.GetZ() == 1);
        }

        [Fact]
        public void ReadsLineStringFromPosElementsAndRejectsOtherElements()
        {
            var import = new Gml321Import();
            var element = XElement.Parse(
                "<gml:LineString " + Gml + "><gml:pos>1 2 3</gml:pos><gml:pos>4 5 6</gml:pos></gml:LineString>");

            Assert.True(import.TryGetCurveFromLineString(element, null, out ICurve curve));
            var vertices = curve.GetConstructionVertices().ToList();
            Assert.Equal(2, vertices.Count);
            Assert.Equal(3, vertices[0].GetZ());

            Assert.False(import.TryGetCurveFromLineString(XElement.Parse("<gml:Point " + Gml + "><gml:pos>1 2</gml:pos></gml:Point>"), null, out curve));
        }
    }
}
