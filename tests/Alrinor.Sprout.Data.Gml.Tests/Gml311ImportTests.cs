/*
 * Exercises the geometry readers of Gml311Import directly on parsed GML 3.1.1 fragments, with no
 * file or project involved. CreateImport marks coordinates as geographic so they are read as
 * degrees, and null is passed for the readers' second argument. One test mixes GML 2 and GML 3
 * ring syntax inside one MultiPolygon; the other joins curve segments and checks that an element
 * of the wrong kind is refused.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Alrinor.Sprout.Data.Gml.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Xunit;

namespace Alrinor.Sprout.Data.Gml.Tests
{
    public class Gml311ImportTests
    {
        /// <summary>
        /// The namespace declaration is spliced into each root element so the gml prefix resolves
        /// when XElement.Parse runs.
        /// </summary>
        private const string Gml = "xmlns:gml=\"http://www.opengis.net/gml\"";

        private static Gml311Import CreateImport() => new Gml311Import { NativeCoordinateSystemKind = CoordinateSystemKind.Geographic };

        [Fact]
        public void ReadsMultiPolygonWithGml2BoundariesAndCoordinates()
        {
            // The first member uses GML 2 outerBoundaryIs with comma-joined tuples, the second
            // uses GML 3 exterior with a flat posList of four closed positions; both must yield a
            // polygon with one outer ring.
            var element = XElement.Parse(
                "<gml:MultiPolygon " + Gml + "><gml:polygonMember><gml:Polygon>" +
                "<gml:outerBoundaryIs><gml:LinearRing><gml:coordinates>0,0 0,10 10,10 10,0 0,0</gml:coordinates></gml:LinearRing></gml:outerBoundaryIs>" +
                "</gml:Polygon></gml:polygonMember><gml:polygonMember><gml:Polygon>" +
                "<gml:exterior><gml:LinearRing><gml:posList>20 20 20 30 30 30 20 20</gml:posList></gml:LinearRing></gml:exterior>" +
                "</gml:Polygon></gml:polygonMember></gml:MultiPolygon>");

            Assert.True(CreateImport().TryGetPolygons(element, null, out IList<IShape> polygons));

            Assert.Equal(2, polygons.Count);
            Assert.All(polygons, p => Assert.Equal(1, ((Polygon)p).OuterBoundaryCount));
        }

        [Fact]
        public void ReadsCurveSegmentsAndRejectsAnUnreadableElement()
        {
            var import = CreateImport();
            var element = XElement.Parse(
                "<gml:Curve " + Gml + "><gml:segments><gml:LineStringSegment><gml:pos>1 2</gml:pos><gml:pos>3 4</gml:pos></gml:LineStringSegment>" +
                "<gml:LineStringSegment><gml:pos>3 4</gml:pos><gml:pos>5 6</gml:pos></gml:LineStringSegment></gml:segments></gml:Curve>");

            // The two segments share the position 3 4, so the curve holds three construction
            // vertices, not four: the joint is counted once.
            Assert.True(import.TryGetCurveFromCurve(element, null, out ICurve curve));
            Assert.Equal(3, curve.GetConstructionVertices().Count());

            // An empty LineString given to the Curve reader returns false instead of throwing.
            Assert.False(import.TryGetCurveFromCurve(XElement.Parse("<gml:LineString " + Gml + "/>"), null, out curve));
        }
    }
}
