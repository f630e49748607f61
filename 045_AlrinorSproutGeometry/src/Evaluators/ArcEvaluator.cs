/*
 * Turns a circular or elliptical arc into a point sequence by sampling center + u·cos(angle) +
 * v·sin(angle). Each constructor fixes the center, the two axis vectors, the start and sector
 * angles and the endpoints. Smoothness is the angle step for both sampling methods, which emit the
 * arc's own start point, interior samples from Evaluate(double), and the arc's own end point.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;


namespace Alrinor.Sprout.Geometry.Evaluators
{
    public sealed class ArcEvaluator : IShapeEvaluator
    {
        private readonly IPoint3 end;

        /// <summary>
        /// Signed sweep: its sign picks the sampling direction, and zero or NaN makes both sampling
        /// methods produce nothing.
        /// </summary>
        private readonly double sectorAngle;

        private readonly IPoint3 start;

        /// <summary>
        /// Zero for circular arcs because u points at the start point; elliptical arcs take their
        /// parametric start here.
        /// </summary>
        private readonly double startAngle;

        private readonly DimensionKind dimensionKind;

        private Vector3D center;
        private double smoothness;
        private Vector3D u;
        private Vector3D v;

        public ArcEvaluator(ArcBase arc)
        {
            if (arc == null)
            {
                throw new ArgumentNullException("arc");
            }

            Point3.ToVector3(arc.Center, out center);

            dimensionKind = arc.Dimension;

            var normal = arc.Normal;
            // u runs from center to start, so angle 0 reproduces the start; v = normal × u lies a
            // quarter turn ahead, so positive angles sweep counterclockwise about the normal.
            u = Point3.ToVector3(arc.Start) - Point3.ToVector3(arc.Center);
            if (double.IsNaN(u.Z))            // 忽略2D,使用0的高度限制到XY平面
            {
                u.Z = 0;
            }

            Vector3D.Cross(ref normal, ref u, out v);

            // Both axes take the radius length so the parametric form traces the circle itself.
            Vector3D.Lengthen(ref u, arc.Radius, out u);
            Vector3D.Lengthen(ref v, arc.Radius, out v);

            start = arc.Start;
            end = arc.End;
            startAngle = 0;
            sectorAngle = arc.SectorAngle;

            // Sector over 360 as the default step makes PointCount 361 for any nonzero sector.
            smoothness = System.Math.Abs(sectorAngle / 360.0);
        }

        public ArcEvaluator(EllipticalArc ellipticalArc)
        {
            if (ellipticalArc == null)
            {
                throw new ArgumentNullException("ellipticalArc");
            }

            Point3.ToVector3(ellipticalArc.Center, out center);
            u = ellipticalArc.MajorAxis;
            v = ellipticalArc.MinorAxis;

            start = ellipticalArc.Start;
            end = ellipticalArc.End;
            startAngle = ellipticalArc.ParametricStartAngle();
            sectorAngle = ellipticalArc.ParametricSectorAngle();

            smoothness = System.Math.Abs(sectorAngle / 360.0);
        }

        public int PointCount
        {
            get
            {
                if (double.IsNaN(sectorAngle))
                {
                    return 2;
                }

                // Example: sector 1.0 and step 0.25 give round(4) + 1 = 5: the start, three
                // interior samples and the end.
                return (int)System.Math.Round(System.Math.Abs(sectorAngle) / Smoothness) + 1;
            }
        }

        public double Smoothness
        {
            get
            {
                return smoothness;
            }

            set
            {
                // A non-positive step would keep the sampling loops from advancing toward the end
                // angle.
                if (value <= 0.0)
                {
                    throw new ArgumentException("", "value");
                }

                smoothness = value;
            }
        }

        public void Evaluate(double parameter, out Vector3D point)
        {
            // parametric form x = center.x + radius * Cos(angle)
            //                 y = center.y + radius * Sin(angle)

            EvaluateAtAngle(ref center, ref u, ref v, parameter, out point);

            if (dimensionKind == DimensionKind.XYH)
            {
                // Height follows the fraction of sweep reached, measured from angle zero: halfway
                // through the sector gives the mean of the start and end Z.
                point.Z = MathUtil.Lerp(start.GetZ(), end.GetZ(), System.Math.Abs(parameter) / System.Math.Abs(sectorAngle));
            }
        }

        public IEnumerable<IPoint3> Evaluate()
        {
            if (sectorAngle > 0.0)
            {
                yield return start;

                // Stopping a thousandth of a step short keeps a sample on the end angle from
                // duplicating end. Example: start 0, sector 1, step 0.25 samples 0.25, 0.5 and
                // 0.75; 1.0 fails 1.0 < 0.99975.
                double meetPoint = startAngle + sectorAngle - smoothness * 0.001;

                for (double angle = startAngle + smoothness; angle < meetPoint; angle += smoothness)
                {
                    Vector3D point;
                    Evaluate(angle, out point);
                    // Interior samples are new XYZ points, unlike the first and last items.
                    yield return new Point3(point, DimensionKind.XYZ);
                }

                yield return end;
            }
            else if (sectorAngle < 0.0)
            {
                yield return start;

                // Mirror of the positive case: the angle falls and the bound sits a thousandth of
                // a step above the end angle.
                double meetPoint = startAngle + sectorAngle + smoothness * 0.001;

                for (double angle = startAngle - smoothness; angle > meetPoint; angle -= smoothness)
                {
                    Vector3D point;
                    Evaluate(angle, out point);
                    yield return new Point3(point, DimensionKind.XYZ);
                }

                yield return end;
            }
        }

        public void Evaluate(ICollection<IPoint3> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            if (sectorAngle > 0.0)
            {
                points.Add(start);
                double meetPoint = startAngle + sectorAngle - smoothness * 0.001;
                for (double angle = startAngle + smoothness; angle < meetPoint; angle += smoothness)
                {
                    Vector3D point;
                    Evaluate(angle, out point);
                    points.Add(new Point3(point, DimensionKind.XYZ));
                }

                points.Add(end);
            }
            else if (sectorAngle < 0.0)
            {
                points.Add(start);
                double meetPoint = startAngle + sectorAngle + smoothness * 0.001;
                for (double angle = startAngle - smoothness; angle > meetPoint; angle -= smoothness)
                {
                    Vector3D point;
                    Evaluate(angle, out point);
                    points.Add(new Point3(point, DimensionKind.XYZ));
                }

                points.Add(end);
            }
        }

        /// <summary>
        /// With equal-length orthogonal u and v this traces a circle; with major and minor axes, an
        /// ellipse.
        /// </summary>
        internal static void EvaluateAtAngle(ref Vector3D center,
           ref Vector3D u,
           ref Vector3D v,
           double angle,
           out Vector3D point)
        {
            Vector3D up, vp;

            Vector3D.Multiply(ref u, System.Math.Cos(angle), out up);
            Vector3D.Multiply(ref v, System.Math.Sin(angle), out vp);

            Vector3D.Add(ref center, ref up, out point);
            Vector3D.Add(ref point, ref vp, out point);
        }
    }
}
