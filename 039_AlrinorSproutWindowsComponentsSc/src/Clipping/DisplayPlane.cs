/*
 * Describes a rectangular plane for clipping, given by a center, a normal, two in-plane axes and a
 * width and height. Static factories build one from one, two or three points, or mirror an
 * existing plane. Instances can then be turned into a four-corner polygon or an anchor, or moved
 * by a matrix. Only the factories and these methods set the properties, because the setters are
 * private.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
    public sealed class DisplayPlane
    {
        Vector3D center;
        double height;
        Vector3D normal;
        Vector3D planeRight;
        Vector3D planeUp;
        double width;

        /// <summary>
        /// The private constructor means instances come only from the static factories below.
        /// </summary>
        private DisplayPlane() { }
        public Vector3D Center
        {
            get { return center; }
            private set { center = value; }
        }
        public double Height
        {
            get { return height; }
            private set { height = value; }
        }
        public Vector3D Normal
        {
            get { return normal; }
            private set { normal = value; }
        }
        public Vector3D PlaneRight
        {
            get { return planeRight; }
            private set { planeRight = value; }
        }
        public Vector3D PlaneUp
        {
            get { return planeUp; }
            private set { planeUp = value; }
        }
        public double Width
        {
            get { return width; }
            private set { width = value; }
        }

        /// <summary>
        /// Sizes a square plane to the smaller of two lengths. One is half the diagonal between the
        /// unprojected top-left and bottom-right viewport corners. The other is the length of the
        /// bounding box extent, not halved.
        /// </summary>
        public static DisplayPlane CreateOnePoint(Vector3D normal, Vector3D firstPoint, ICamera camera, ShapeManager shapeManager)
        {
            var (arbitrary1, arbitrary2) = Plane3.GetOrthogonalPlaneVectors(normal);
            Vector3D farmostEye = new Vector3D(camera.LookAt.X, camera.LookAt.Y, camera.LookAt.Z);

            shapeManager.DrawTransformation.Reverse(ref farmostEye);
            // Unprojecting the full viewport size and the zero vector gives two opposite screen
            // corners in world space. Both are taken back through the inverse draw transformation
            // so they match the shape coordinates.
            var under = camera.Unproject(new Vector2D(camera.Viewport.Width, camera.Viewport.Height));
            var above = camera.Unproject(new Vector2D());

            shapeManager.DrawTransformation.Reverse(ref under);
            shapeManager.DrawTransformation.Reverse(ref above);

            var range = above - under;
            var halfRangeLength = range.Length() / 2d;
            var boundingBox = shapeManager.BoundingBox;
            var logicalRange = boundingBox.Extend;
            var halfLogicalRange = logicalRange.Length();
            var width = System.Math.Min(halfRangeLength, halfLogicalRange);

            DisplayPlane plane = new DisplayPlane() { Center = firstPoint };
            plane.Width = width;
            plane.Height = width;
            plane.Normal = normal;
            plane.PlaneRight = arbitrary1;
            plane.PlaneUp = arbitrary2;

            return plane;
        }

        /// <summary>
        /// The mirror plane keeps the size and axes but points the opposite way, and its center is
        /// shifted along the source normal.
        /// </summary>
        public static DisplayPlane CreateOpposite(DisplayPlane other, double offset, bool interpretSign)
        {
            DisplayPlane ret = new DisplayPlane();
            ret.Width = other.Width;
            ret.Height = other.Height;
            ret.Normal = -other.Normal;
            ret.PlaneRight = other.PlaneRight;
            ret.PlaneUp = other.PlaneUp;
            // Sign(offset) times offset is the absolute value, so an offset of -3 moves the center
            // +3 along other.Normal. Without interpretSign, -3 moves it backwards. An offset of
            // zero leaves the centers equal either way.
            if (interpretSign)
            {
                ret.Center = other.Center + (System.Math.Sign(offset) * offset) * other.Normal;
            }
            else
            {
                ret.Center = other.Center + (offset) * other.Normal;
            }
            return ret;
        }

        /// <summary>
        /// The right axis is the unit direction from the first to the second point, and the square
        /// is twice their distance wide. For (0,0,0) and (2,0,0), right is (1,0,0), the center is
        /// (1,0,0) and the size is 4.
        /// </summary>
        public static DisplayPlane CreateThreePoint(Vector3D normal, Vector3D firstPoint, Vector3D secondPoint, Vector3D thirdPoint)
        {
            Vector3D tempRight = secondPoint - firstPoint;
            tempRight.Normalize();
            Vector3D normalOrthogonalProjection = secondPoint - firstPoint;
            double height = normalOrthogonalProjection.Length() * 2d;

            DisplayPlane plane = new DisplayPlane() { Center = firstPoint + (secondPoint - firstPoint) / 2 };
            plane.Width = height;
            plane.Height = height;
            plane.Normal = normal;
            plane.PlaneRight = tempRight;
            // Up is the cross product of right and the normal, so it lies in the plane,
            // perpendicular to right.
            plane.PlaneUp = Vector3D.Cross(tempRight, normal);
            return plane;
        }

        /// <summary>
        /// Centers a square at the midpoint, twice the point distance on each side. The axes come
        /// from the normal and world Z instead of from the points.
        /// </summary>
        public static DisplayPlane CreateTwoPoint(Vector3D normal, Vector3D firstPoint, Vector3D secondPoint)
        {
            Vector3D straight = secondPoint - firstPoint;
            double distance = straight.Length() * 2d;

            DisplayPlane plane = new DisplayPlane();
            plane.Center = firstPoint + (secondPoint - firstPoint) / 2;
            plane.Width = distance;
            plane.Height = distance;
            plane.Normal = normal;
            plane.PlaneRight = Vector3D.Cross(normal, Vector3D.UnitZ);
            plane.PlaneUp = Vector3D.UnitZ;
            return plane;
        }

        /// <summary>
        /// The anchor size is one thirtieth of the diagonal. A 3 by 4 plane has diagonal 5 and
        /// anchor size 1/6.
        /// </summary>
        public ClipConstraintViewModel.Anchor CreateAnchor()
        {
            return new ClipConstraintViewModel.Anchor()
            {
                Position = Center,
                Normal = Normal,
                Size = System.Math.Sqrt(Width * Width + Height * Height) / 30d
            };
        }

        public IShape CreateShape()
        {
            var pr = PlaneRight;
            // A NaN right axis is replaced, together with up, by axes derived from the normal.
            // This stores the new axes on the instance before the corners are built.
            if (pr.IsNaN)
            {
                var (right, up) = Plane3.GetOrthogonalPlaneVectors(Normal);
                PlaneRight = right;
                PlaneUp = up;
            }
            // The corners run right-up, right-down, left-down, left-up, so they go around the
            // rectangle in order.
            return new Polygon(new Point3[]
            {
                new Point3(this.Center + PlaneRight * (Width / 2) + (Height / 2) * PlaneUp, DimensionKind.XYZ),
                    new Point3((this.Center + PlaneRight * (Width / 2)) - (Height / 2) * PlaneUp, DimensionKind.XYZ),
                    new Point3((this.Center - PlaneRight * (Width / 2)) - (Height / 2) * PlaneUp, DimensionKind.XYZ),
                    new Point3((this.Center - PlaneRight * (Width / 2)) + (Height / 2) * PlaneUp, DimensionKind.XYZ)
            }, DimensionKind.XYZ);
        }
        public void InvertNormal()
        {
            Normal = -Normal;
        }


        /// <summary>
        /// Only the center is transformed, so the normal, the axes and the size stay as they were.
        /// </summary>
        public void Transform(ref Matrix4D transform)
        {
            Point3 center = new Point3(Center, DimensionKind.XYZ);
            ((Shape)center).Transform(ref transform);
            Center = Point3.ToVector3(center);
        }
    }
}
