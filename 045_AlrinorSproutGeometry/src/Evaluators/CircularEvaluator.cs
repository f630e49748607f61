/*
 * Samples full circles and ellipses as closed point loops, and finds the circle through three
 * points. An instance holds a center and two axis vectors; both sampling methods step the angle
 * from zero by Smoothness (one degree by default) through Evaluate(double), then repeat the
 * angle-zero point. The static CalculateCircleCenter overloads stand alone: the point-based one
 * settles missing heights, calls the vector-based one, then sets the center's height by dimension
 * kind.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;


namespace Alrinor.Sprout.Geometry.Evaluators
{
    public sealed class CircularEvaluator : IShapeEvaluator
    {
        private Vector3D center;
        private double smoothness;
        private Vector3D u;
        private Vector3D v;

        public CircularEvaluator(Circle circle)
        {
            if (circle == null)
            {
                throw new ArgumentNullException("circle");
            }

            Point3.ToVector3(circle.Center, out center);

            var normal = circle.Normal;
            // Perpendicular yields the two in-plane axes from the normal; sized to the radius they
            // make Evaluate trace the circle.
            Vector3D.Perpendicular(ref normal, out u, out v);
            Vector3D.Lengthen(ref u, circle.Radius, out u);
            Vector3D.Lengthen(ref v, circle.Radius, out v);

            smoothness = MathUtil.ToRadians(1.0);
        }

        public CircularEvaluator(Ellipse ellipse)
        {
            if (ellipse == null)
            {
                throw new ArgumentNullException("ellipse");
            }

            Point3.ToVector3(ellipse.Center, out center);
            u = ellipse.MajorAxis;
            v = ellipse.MinorAxis;

            smoothness = MathUtil.ToRadians(1.0);
        }

        public int PointCount
        {
            get
            {
                // With the default step, 2π / (π/180) = 360, plus the closing point, gives 361.
                return (int)System.Math.Round(2 * System.Math.PI / Smoothness) + 1;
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
                if (value <= 0.0)
                {
                    throw new ArgumentException("", "value");
                }

                smoothness = value;
            }
        }

        public static void CalculateCircleCenter(
            ref Vector3D p0,
            ref Vector3D p1,
            ref Vector3D p2,
            out Vector3D center,
            out Vector3D normal,
            out double radius)
        {
            // Example: p0 (1,0,0), p1 (0,1,0), p2 (-1,0,0) give normal (0,0,1) and bisectors
            // through (0.5,0.5,0) along (1,1,0) and through (-0.5,0.5,0) along (-1,1,0), meeting
            // at the origin; radius 1.
            var v1 = p1 - p0;
            var v2 = p2 - p1;
            Vector3D.Cross(ref v1, ref v2, out normal);
            Vector3D.Normalize(ref normal, out normal);
            Vector3D d1;
            // Chord × normal is an in-plane direction perpendicular to that chord, so midpoint
            // plus this direction is the chord's perpendicular bisector.
            Vector3D.Cross(ref v1, ref normal, out d1);
            Vector3D d2;
            Vector3D.Cross(ref v2, ref normal, out d2);

            Vector3D m1;
            Vector3D.Mid(ref p1, ref p0, out m1);
            Vector3D m2;
            Vector3D.Mid(ref p1, ref p2, out m2);

            Segment3 s1;
            // The midpoint of the closest-approach segment still gives a center when rounding
            // makes the bisectors miss slightly.
            Segment3.DistanceLineToLine(ref m1, ref d1, ref m2, ref d2, out s1, 1e-12);
            center = s1.MidPoint;

            var s0c = new Segment3(center, p0);
            var s1c = new Segment3(center, p1);
            var s2c = new Segment3(center, p2);

            radius = (s0c.Length + s1c.Length + s2c.Length) / 3.0;
        }

        public static void CalculateCircleCenter(
            DimensionKind dimension,
            IPoint3 p0,
            IPoint3 p1,
            IPoint3 p2,
            out Vector3D center,
            out Vector3D normal,
            out double radius)
        {
            if (p0 == null)
            {
                throw new ArgumentNullException("p0");
            }

            if (p1 == null)
            {
                throw new ArgumentNullException("p1");
            }

            if (p2 == null)
            {
                throw new ArgumentNullException("p2");
            }

            var isValid = true;

            Vector3D v3D0;
            Point3.ToVector3(p0, out v3D0);

            Vector3D v3D1;
            Point3.ToVector3(p1, out v3D1);

            Vector3D v3D2;
            Point3.ToVector3(p2, out v3D2);

            // Without XYZ or an endpoint height, the circle is solved flat at Z 0 and marked as
            // lacking real height.
            if (dimension != DimensionKind.XYZ || double.IsNaN(v3D0.Z) || double.IsNaN(v3D2.Z))
            {
                v3D0.Z = v3D1.Z = v3D2.Z = 0;
                isValid = false;
            }
            else if (double.IsNaN(v3D1.Z))
            {
                var d0 = System.Math.Sqrt(Point2.DistanceSquared(p0, p1));
                var d1 = System.Math.Sqrt(Point2.DistanceSquared(p1, p2));
                var sum = d0 + d1;
                // A missing middle height is interpolated along the two chords: d0 1, d1 3 and end
                // heights 0 and 4 give (3·0 + 1·4)/4 = 1. Zero total distance leaves NaN.
                v3D1.Z = sum > 0 ? ((sum - d0) * v3D0.Z + (sum - d1) * v3D2.Z) / sum : double.NaN;
            }

            CalculateCircleCenter(ref v3D0, ref v3D1, ref v3D2, out center, out normal, out radius);

            // XYH was solved flat, so the center takes the mean of whichever input heights exist,
            // or NaN if none do.
            if (dimension == DimensionKind.XYH)
            {
                int count = 0;
                double sum = 0;
                if (!double.IsNaN(p0.GetZ()))
                {
                    sum += p0.GetZ();
                    ++count;
                }

                if (!double.IsNaN(p1.GetZ()))
                {
                    sum += p1.GetZ();
                    ++count;
                }

                if (!double.IsNaN(p2.GetZ()))
                {
                    sum += p2.GetZ();
                    ++count;
                }

                center.Z = count > 0 ? sum / count : double.NaN;
            }
            else if (!isValid)
            {
                // Reports NaN rather than the zero used for the flat solve.
                center.Z = double.NaN;
            }
        }

        public void Evaluate(double parameter, out Vector3D point)
        {
            Vector3D up;
            Vector3D.Multiply(ref u, System.Math.Cos(parameter), out up);

            Vector3D vp;
            Vector3D.Multiply(ref v, System.Math.Sin(parameter), out vp);

            Vector3D.Add(ref center, ref up, out point);
            Vector3D.Add(ref point, ref vp, out point);
        }

        public IEnumerable<IPoint3> Evaluate()
        {
            // The bound sits a thousandth of a step below 2π so accumulated rounding cannot add a
            // sample there; the closing point follows instead.
            double angle_end = 2.0 * System.Math.PI - smoothness * 0.001;

            for (double angle = 0.0; angle < angle_end; angle += smoothness)
            {
                Vector3D point;
                Evaluate(angle, out point);

                yield return new Point3(point, DimensionKind.XYZ);
            }

            // center + u is the angle-zero point, closing the loop.
            yield return new Point3(center + u, DimensionKind.XYZ);
        }

        public void Evaluate(ICollection<IPoint3> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            double angle_end = 2.0 * System.Math.PI - smoothness * 0.001;

            for (double angle = 0.0; angle < angle_end; angle += smoothness)
            {
                Vector3D point;
                Evaluate(angle, out point);

                points.Add(new Point3(point, DimensionKind.XYZ));
            }

            points.Add(new Point3(center + u, DimensionKind.XYZ));
        }
    }
}
