/*
 * Checks the infrastructure builders on small hand-made geometry. It builds a road alignment from
 * a surveyed line, meshes a road element between its two string lines, and cuts a vertical section
 * across a flat two triangle surface. It also turns measured cross-section points into offsets
 * across an eastward alignment. Expected values follow from the coordinates in each test.
 */
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Infrastructure.Tests
{
    public class InfrastructureJobsTests
    {
        [Fact]
        public void RoadAlignment_FromSurveyedLineGetsPlanProfileAnd3DShape()
        {
            // A surveyed centre line: 100 m east climbing 10 m, then 50 m north on the level.
            var surveyed = new LineSegmentStrip(DimensionKind.XYZ)
            {
                new Point3(0, 0, 10), new Point3(100, 0, 20), new Point3(100, 50, 20)
            };
            var alignment = new Alignment
            {
                Horizontal = InfrastructureBuilder.CreateHorizontalAlignment(surveyed),
                Vertical = InfrastructureBuilder.CreateVerticalAlignment(0, surveyed)
            };

            // Alignment3D, read by the asserts below, is only checked after this call.
            InfrastructureBuilder.UpdateAlignment(alignment);

            // The plan length is the two legs added, 100 east plus 50 north, with the climb
            // ignored in XY.
            Assert.Equal(150, ((ICurve)alignment.Horizontal.Shape).GetLength(DimensionKind.XY), 3);
            var points = ((IContainsVertices)alignment.Alignment3D.Shape).GetVertices().ToList();
            // The 3D line starts at the first surveyed height, 10, and ends at the last vertex,
            // (100, 50, 20).
            Assert.Equal(10, points.First().GetZ(), 2);
            Assert.Equal(100, points.Last().GetX(), 1);
            Assert.Equal(50, points.Last().GetY(), 1);
            Assert.Equal(20, points.Last().GetZ(), 2);
            // Half way up the ramp the 3D line is half way up too.
            Assert.Contains(points, p => System.Math.Abs(p.GetX() - 50) < 0.6 && System.Math.Abs(p.GetZ() - 15) < 0.1);
        }

        [Fact]
        public void ShapeBuilding_RoadElementSurfaceIsMeshedBetweenItsStringLines()
        {
            var roadElement = new RoadElement();
            roadElement.Components.Add(new RoadElementComponent { Feature = new Line { Shape = new LineSegmentStrip(DimensionKind.XYZ) { new Point3(0, 0, 1), new Point3(10, 0, 1) } } });
            roadElement.Components.Add(new RoadElementComponent { Feature = new Line { Shape = new LineSegmentStrip(DimensionKind.XYZ) { new Point3(0, 5, 2), new Point3(10, 5, 2) } } });

            // The two lines run 10 m long at y = 0 and y = 5, heights 1 and 2, so the mesh's box
            // must reach x = 10, y = 5 and z = 2.
            var mesh = (TinMesh)ShapeBuilder.CreateMesh(new Road(), roadElement);

            Assert.NotNull(mesh);
            // At least two triangles are needed to cover the quadrilateral between the lines.
            Assert.True(mesh.FaceCount >= 2);
            var box = mesh.GetBoundingBox();
            Assert.Equal(0, box.Min.X, 3);
            Assert.Equal(10, box.Max.X, 3);
            Assert.Equal(5, box.Max.Y, 3);
            Assert.Equal(2, box.Max.Z, 3);
        }

        [Fact]
        public void VerticalIntersectionAcross_MidwayBetweenTheMeshEdgesGetsTheSection()
        {
            // A flat surface at height 5 from 10 m right to 10 m left of an eastward line.
            var corners = new[] { new Point3(0, -10, 5), new Point3(100, -10, 5), new Point3(100, 10, 5), new Point3(0, 10, 5) };
            var mesh = new Octree<Triangle>(new[] { new Triangle(corners[0], corners[1], corners[2]), new Triangle(corners[0], corners[2], corners[3]) });

            var section = ShapeBuilder.CreateVerticalIntersectionAcross(new LineSegment(new Point3(0, 0, 0), new Point3(100, 0, 0), DimensionKind.XY), 0, 50, double.NaN, double.NaN, mesh, 1, false);

            Assert.NotNull(section);
            // The surface spans y = -10 to y = 10 across the eastward line, so the section's plan
            // length is its full width, 20.
            Assert.Equal(20, section.GetLength(DimensionKind.XY), 3);
        }

        [Fact]
        public void CrossSectionTemplate_OnAnEastwardAlignmentGetsTheOffsetsAcross()
        {
            // A component measured across an alignment that runs east, at (100, 0, 10).
            var component = new CrossSectionComponent();
            component.Points.Add(new CrossSectionPoint { Name = "L", X = 100, Y = 3.5, Z = 10.5 });
            component.Points.Add(new CrossSectionPoint { Name = "R", X = 100, Y = -3.5, Z = 9.5 });

            // Traced from the asserts: L at y = 3.5, z = 10.5 becomes offset X = 3.5 left of (100,
            // 0, 10) and Y = 0.5 above it. R, at y = -3.5, gets X = -3.5.
            var template = InfrastructureBuilder.CreateCrossSectionComponentTemplate(new Point3(100, 0, 10), new Alrinor.Sprout.Math.Vector3D(1, 0, 0), component);

            Assert.Equal(3.5, template.Points[0].Position.X, 6);
            Assert.Equal(0.5, template.Points[0].Position.Y, 6);
            Assert.Equal(-3.5, template.Points[1].Position.X, 6);
        }
    }
}
