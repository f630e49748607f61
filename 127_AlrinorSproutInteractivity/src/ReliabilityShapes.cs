using System;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media.Styles;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// A reliability arrow: a line from the origin along the given components with a two-stroke
    /// head a fifth of its length.
    /// </summary>
    public sealed class Arrow : CompositeShape
    {
        public Arrow(Vector3D origin, double x, double y, double z)
        {
            var tip = origin + new Vector3D(x, y, z);
            var style = new ShapeStyle();
            Add(new StyledShape(new LineSegment(origin, tip), style));

            var back = (origin - tip) * 0.2;
            var side = new Vector3D(-back.Y, back.X, 0.0) * 0.5;
            Add(new StyledShape(new LineSegment(tip, tip + back + side), style));
            Add(new StyledShape(new LineSegment(tip, tip + back - side), style));
        }
    }

    /// <summary>
    /// An error ellipsoid about the origin with the given radii, turned by phi about the vertical;
    /// a zero height radius gives the flat upper half.
    /// </summary>
    public sealed class Ellipsoid : CompositeShape
    {
        public Ellipsoid(Vector3D origin, double majorRadius, double minorRadius, double heightRadius, double phi)
        {
            var transform = Matrix4D.CreateScale(majorRadius, minorRadius, heightRadius) * Matrix4D.CreateRotationZ(phi);
            Func<Point3N, Point3N> place = p => new Point3N(origin + Vector3D.Transform(new Vector3D(p.GetX(), p.GetY(), p.GetZ()), transform), p.Normal, DimensionKind.XYZ);
            var solid = heightRadius > 0.0
                ? Solid.CreateSphere(FaceKind.Spherical, place)
                : Solid.CreateUpperHalfSphere(FaceKind.Spherical, place);
            Add(new StyledShape(solid, new ShapeStyle()));
        }
    }

    /// <summary>
    /// The lines of one contour of a cut/fill map.
    /// </summary>
    public sealed class ContourLineFillPattern : CompositeShape
    {
        public ContourLineFillPattern(ICutFillMap cutFillMap, int contourIndex, double spacing)
        {
            var style = new ShapeStyle();
            var contour = cutFillMap.Contours[contourIndex];
            foreach (ICurve line in contour.ContourLines)
            {
                Add(new StyledShape((IShape)line, style), true);
            }
        }
    }
}
