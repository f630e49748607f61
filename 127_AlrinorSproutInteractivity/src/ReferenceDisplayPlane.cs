/*
 * Describes a square reference plane in 3D by a center, a width and three direction vectors:
 * right, up and normal. It also turns that plane into drawable shapes. The factory methods fill
 * these fields from a plane, a height, or two or three points. They size the square from a
 * bounding box when one is given. GetShapes then emits a translucent square plus one arrow along
 * the normal per anchor point, or one at the center if no anchors were added.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Interactivity
{
    public sealed class ReferenceDisplayPlane
    {
        /// <summary>
        /// Positions where normal arrows are drawn, in the order added; when empty, GetShapes uses
        /// center.
        /// </summary>
        private readonly List<Vector3D> anchorPoints;
        private Vector3D center;
        private Vector3D normal;
        private Vector3D right;
        private Vector3D up;
        /// <summary>
        /// Full side length of the drawn square, set from a bounding-box diagonal or from point
        /// spacing.
        /// </summary>
        private double width;
        /// <summary>
        /// Flips the direction the arrows point in GetShapes only; the stored normal is untouched.
        /// </summary>
        private bool isInverted;

        private ReferenceDisplayPlane()
        {
            this.anchorPoints = new List<Vector3D>();
        }

        public bool IsInverted { get { return this.isInverted; } set { this.isInverted = value; } }

        public static ReferenceDisplayPlane CreateFromPlane(Plane3 plane, AxisAlignedBox boundingBox)
        {
            var referencePlane = new ReferenceDisplayPlane
            {
                width = boundingBox.Extend.Length(),
                center = plane.Project(boundingBox.Center),
            };
            (referencePlane.right, referencePlane.up) = Plane3.GetOrthogonalPlaneVectors(plane);
            referencePlane.normal = plane.Normal;

            return referencePlane;
        }

        public static ReferenceDisplayPlane CreateHorizontal(double height,
            AxisAlignedBox boundingBox)
        {
            // Axis-aligned plane at the given height, centered over the box in X and Y.
            return new ReferenceDisplayPlane
            {
                width = boundingBox.Extend.Length(),
                center = new Vector3D(boundingBox.Center.X, boundingBox.Center.Y, height),
                right = Vector3D.UnitX,
                up = Vector3D.UnitY,
                normal = Vector3D.UnitZ,
            };
        }

        public static ReferenceDisplayPlane CreateThreePoint(Vector3D firstPoint, Vector3D secondPoint,
            Vector3D thirdPoint, AxisAlignedBox? boundingBox)
        {
            var referencePlane = CreateBaseThreePoint(firstPoint, secondPoint, thirdPoint, boundingBox);
            // Right runs from the first point toward the second. Up is the cross of right and
            // normal, so all three are perpendicular.
            referencePlane.right = secondPoint - firstPoint;
            referencePlane.right.Normalize();
            referencePlane.up = Vector3D.Cross(referencePlane.right, referencePlane.normal);

            return referencePlane;
        }

        public static ReferenceDisplayPlane CreateTwoPoint(Vector3D firstPoint, Vector3D secondPoint,
            AxisAlignedBox? boundingBox)
        {
            // Places the third point straight above the second, at the distance between the first
            // two. This makes the plane vertical through both points. Example: (0,0,0) and (3,4,0)
            // give third (3,4,5).
            var thirdPoint = secondPoint + (secondPoint - firstPoint).Length() * Vector3D.UnitZ;
            var referencePlane = CreateBaseThreePoint(firstPoint, secondPoint, thirdPoint, boundingBox);
            referencePlane.up = Vector3D.UnitZ;
            // Right is computed from normal and the fixed vertical up, so it lies horizontal
            // within the plane.
            referencePlane.right = Vector3D.Cross(referencePlane.normal, referencePlane.up);

            return referencePlane;
        }

        /// <summary>
        /// Anchors accumulate; there is no removal, and duplicates are kept and drawn twice.
        /// </summary>
        public void AddAnchor(Vector3D position)
        {
            this.anchorPoints.Add(position);
        }

        public ICollection<LayeredStyledShape> GetShapes(ILayer planeLayer, IShapeStyle planeStyle,
            IShapeStyle normalStyle)
        {
            // A local copy, so inverting affects only this call's shapes.
            var normal = this.normal;
            if (IsInverted)
            {
                normal = -normal;
            }

            var normalShadingColor = planeStyle.ShadingColor;
            // Keeps the plane style's RGB but forces alpha 150 out of 255, so the square is partly
            // transparent.
            var normalTransparency = (byte)150;
            var finalShadingColor = Color.FromArgb(normalTransparency, normalShadingColor.R, normalShadingColor.G, normalShadingColor.B); //This is only a workaround to set an alpha value to the given shade color.
            var shapeStyle = new ShapeStyle(planeStyle) { ShadingColor = finalShadingColor };

            var result = new List<LayeredStyledShape>
            {
                new LayeredStyledShape(
                    new Polygon(
                        new[]
                        {
                            new Point3(center + (width / 2) * right + (width / 2) * up, DimensionKind.XYZ),
                            new Point3(center + (width / 2) * right - (width / 2) * up, DimensionKind.XYZ),
                            new Point3(center - (width / 2) * right - (width / 2) * up, DimensionKind.XYZ),
                            new Point3(center - (width / 2) * right + (width / 2) * up, DimensionKind.XYZ),
                        }, DimensionKind.XYZ), shapeStyle, planeLayer),
            };

            // Arrow sizes scale with the plane. Example: width 30 gives anchorSize ≈ 1.414,
            // arrowLength ≈ 7.07 and smallArrowSize ≈ 0.354.
            var anchorSize = System.Math.Sqrt(2) * width / 30;
            var arrowLength = anchorSize * 5;

            void AddAnchor(Vector3D position)
            {
                // Each anchor yields a shaft along the normal and two crossed head triangles, one
                // in the right/normal plane and one in the up/normal plane. Their tips lie
                // √2·smallArrowSize beyond the shaft end.
                result.Add(new LayeredStyledShape(new LineSegment(position, position + normal * arrowLength,
                    DimensionKind.XYZ), normalStyle, planeLayer));
                var anchorDisplayPos = position + (normal * arrowLength);
                var smallArrowSize = anchorSize / 4;
                result.Add(new LayeredStyledShape(new Triangle(
                    new Point3(anchorDisplayPos - (smallArrowSize * right) / 2, DimensionKind.XYZ),
                    new Point3(anchorDisplayPos + (smallArrowSize * right) / 2, DimensionKind.XYZ),
                    new Point3(anchorDisplayPos + (smallArrowSize * System.Math.Sqrt(2)) * normal, DimensionKind.XYZ),
                    DimensionKind.XYZ), normalStyle, planeLayer));
                result.Add(new LayeredStyledShape(new Triangle(
                    new Point3(anchorDisplayPos - (smallArrowSize * up) / 2, DimensionKind.XYZ),
                    new Point3(anchorDisplayPos + (smallArrowSize * up) / 2, DimensionKind.XYZ),
                    new Point3(anchorDisplayPos + (smallArrowSize * System.Math.Sqrt(2)) * normal, DimensionKind.XYZ),
                    DimensionKind.XYZ), normalStyle, planeLayer));
            }

            // The result holds 1 + 3 × anchor count shapes, with at least one anchor drawn.
            if (this.anchorPoints.Count == 0)
            {
                AddAnchor(this.center);
            }
            else
            {
                foreach (var anchorPoint in this.anchorPoints)
                {
                    AddAnchor(anchorPoint);
                }
            }

            return result;
        }

        private static ReferenceDisplayPlane CreateBaseThreePoint(Vector3D firstPoint, Vector3D secondPoint,
            Vector3D thirdPoint, AxisAlignedBox? boundingBox)
        {
            var result = new ReferenceDisplayPlane();
            // The order of the points passed to Plane3 sets which side the normal faces.
            var plane = new Plane3(secondPoint, thirdPoint, firstPoint);
            if (boundingBox != null)
            {
                result.center = plane.Project(boundingBox.Value.Center);
                result.width = boundingBox.Value.Extend.Length();
            }
            else
            {
                // Without a box, the center is the points' centroid and the width is twice the
                // first-to-second distance. Example: (0,0,0), (3,4,0), (3,4,5) gives center (2,
                // 8/3, 5/3) and width 10.
                result.center = (firstPoint + secondPoint + thirdPoint) / 3;
                result.width = (secondPoint - firstPoint).Length() * 2;
            }

            result.normal = plane.Normal;

            return result;
        }
    }
}
