using SelviZa.LinearAlgebra;
using System.Collections.Generic;

namespace SelviZa.CycloneModel.Geometry
{
    /// <summary>
    /// Static helpers; all angles are in radians.
    /// </summary>
    internal class CmGeomUtils
    {
        //double tolerance
        public const double DblEpsilon = 2.2204460492503131e-16;

        //pi addition
        public const double TwoPi = 2 * System.Math.PI;
        public const double PI_OVER_2 = System.Math.PI / 2.0;
        public const double PI_OVER_4 = System.Math.PI / 4.0;

        // Useful conversion factors
        public const double RADS_PER_DEGREE = System.Math.PI / 180.0;   // Number of radians per degree
        public const double DEGREES_PER_RAD = 180.0 / System.Math.PI;  // Number of degrees per radian
        public const double GONS_PER_RAD = 200.0 / System.Math.PI;      // Number of gons per radian

        //other constants
        public const double FORTY_DEGREES = RADS_PER_DEGREE * 40; //0.698131700797731833 //40 degrees in radians

        /// <remarks>
        /// default eps multiplier 10
        /// </remarks>
        public static bool AngleInRange(double angle, double startAngle, double endAngle)
        {
            return AngleInRange(angle, startAngle, endAngle, 10.0);
        }

        /// <summary>
        /// Determines whether an angle falls between two other angles. If endAngle is less than startAngle,
        /// then the angles wrap from TwoPi to 0.
        /// </summary>
        /// <param name="epsMultiplier">Multiplier of the defined epsilon</param>
        public static bool AngleInRange(double angle, double startAngle, double endAngle, double epsMultiplier)
        {
            // Both ends of the range are widened by epsMultiplier machine epsilons; e.g. the
            // default 10 gives about 2.2e-15 rad.
            double BasicEps = epsMultiplier * DblEpsilon;
            startAngle -= BasicEps;
            endAngle += BasicEps;

            // When endAngle is below startAngle, the range wraps through 2π. Lowering the start by
            // full turns restores start ≤ end; e.g. start 3π/2 with end π/2 becomes -π/2.
            while (startAngle > endAngle)
                startAngle -= System.Math.PI * 2;

            // The angle is shifted down, then up, by full turns, so that any equivalent angle can
            // land in [start, end].
            while (angle >= startAngle)
            {
                if (angle <= endAngle)
                    return true;

                angle -= System.Math.PI * 2;
            }

            while (angle <= endAngle)
            {
                if (angle >= startAngle)
                    return true;

                angle += System.Math.PI * 2;
            }

            return false;
        }

        // Note that the third arg should be a vector lying in the xy-plane
        // that has been rotated by the given angle about the y axis.
        //Angle computed below is in [MINus pi, pi]
        public static double GetAngle(ref Vector3D vec, ref Vector3D e0, ref Vector3D e1)
        {
            double sign0 = vec.Dot(e0);
            double sign1 = vec.Dot(e1);

            double rAngle;

            // Assumes unit vec and e0. Within 1e-5 of ±1, the angle is set to exactly 0 or π.
            if (System.Math.Abs(System.Math.Abs(sign0) - 1) < 0.00001)
            {
                rAngle = (sign0 < 0) ? System.Math.PI : 0;
            }
            else
            {
                // Compute angle from the first vector
                rAngle = vec.AngleWith(e0);
            }

            // The sign of the e1 component picks the half-plane, which gives a result in [-π, π].
            if (sign1 < 0)
            {
                rAngle = -rAngle;
            }

            return rAngle;
        }

        //computes angle between the two vectors in radians
        public static double GetAngleWith(Vector2D v1, Vector2D v2)
        {
            double l1 = v1.Length;
            // A zero-length vector gives 0. Otherwise the result is in [0, π].
            if (l1 == 0) return 0;
            double l2 = v2.Length;
            if (l2 == 0) return 0;
            double dot = v1.Dot(v2);
            double angle = System.Math.Acos(System.Math.Max(-1.0, System.Math.Min(1.0, dot / l1 / l2)));

            return angle;
        }

        public static double GetDistFromPointToLineSegment(
            ref Point3D rPoint,
            ref Point3D rStartPoint,
            ref Point3D rEndPoint)
        {
            // Create our Ray first
            Vector3D dir = rEndPoint - rStartPoint;
            double dirLength = dir.Length, param;
            // A zero-length segment reduces to the distance to its start.
            if (dirLength == 0.0)
                return (rPoint - rStartPoint).Length;

            dir /= dirLength;
            param = dir.Dot(rPoint - rStartPoint);

            // Clamping keeps the foot on the segment; e.g. segment (0,0,0)-(2,0,0) and point
            // (3,1,0) give param 3 clamped to 2, so the distance is 1.
            if (param < 0.0) param = 0.0;
            else if (param > dirLength) param = dirLength;
            Point3D p = rStartPoint + dir * param;

            return (rPoint - p).Length;
        }

        public static double GetDistFromPointToLineSegment(
            ref Point3D rPoint, 
            ref Point3D rStartPoint, 
            ref Vector3D rDirection,
            double length)
        {
            // rDirection must be unit length for param to be comparable with length.
            double param = rDirection.Dot(rPoint - rStartPoint);

            if (param < 0.0) param = 0.0;
            else if (param > length) param = length;
            Point3D p = rStartPoint + rDirection * param;

            return (rPoint - p).Length;
        }

        //refPnt - reference point which divides plane on two: holes, bodies and so on
        //vertices - points, defined counterclockwisely
        public static bool WindingNumber(ref Point2D refPnt, List<Point2D> vertices, out double windingNumber)
        {
            return WindingNumber(ref refPnt, vertices.ToArray(), out windingNumber);
        }

        public static bool WindingNumber(ref Point2D refPnt, Point2D[] vertices, out double windingNumber)
        {
            // Requires the first point to equal the last exactly, with no tolerance.
            if (!IsClosed(vertices))
            {
                windingNumber = -1.0;
                return false;
            }

            Vector2D[] v = new Vector2D[2];
            double[] len = new double[2];

            v[0] = vertices[0] - refPnt;
            len[0] = v[0].Length;

            double tol = System.Math.Sqrt(Tolerances.LengthSquared);

            // A reference point on a vertex has no defined winding, so the method returns false.
            if (len[0] < tol)
            {
                windingNumber = -1.0;
                return false;
            }

            int num = vertices.Length;

            windingNumber = 0.0;

            for (int i = 1; i < num; i++)
            {
                v[1] = vertices[i] - refPnt;
                len[1] = v[1].Length;

                if (len[1] < tol)
                {
                    return false;
                }

                // The sign of the 2D cross product gives the turn direction for the unsigned
                // angle.
                double sign = (v[0].X * v[1].Y) - (v[0].Y * v[1].X) >= 0 ? 1 : -1;
                double angle = sign * GetAngleWith(v[0], v[1]);

                windingNumber = windingNumber + angle;

                v[0] = v[1];
                v[1] = v[0];
                double tmp = len[0];
                len[0] = len[1];
                len[1] = tmp;
            }

            // E.g. a counterclockwise square around refPnt sums to 2π, giving 1.0, while a point
            // outside gives 0.
            windingNumber = windingNumber / TwoPi;

            return true;
        }

        //Check if the polyline is closed, i.e., the first point is the same as the last.
        public static bool IsClosed(List<Point2D> vertices)
        {
            // Throws on an empty list.
            return
                vertices[0] == vertices[vertices.Count - 1];
        }

        //Check if the polyline is closed, i.e., the first point is the same as the last.
        public static bool IsClosed(Point2D[] vertices)
        {
            return
                vertices[0] == vertices[vertices.Length - 1];
        }

        /// <summary>
        /// Takes three angles in radians: X turns about world Y, then tilts about X × Y, then spins
        /// about the new Y. Null or any other length throws.
        /// </summary>
        public static void GetAxis(double[] angles, out Vector3D rXAx, out Vector3D rYAx, out Vector3D rZAx)
        {
            if (angles == null || !(angles.Length == 3)) throw new System.ArgumentException();

            Quaternion q = new Quaternion(new Vector3D(0, 1, 0), angles[0]);
            Vector3D temp = q * new Vector3D(1, 0, 0);
            temp = temp.UnitVector();
            Vector3D toRotAx = temp.Cross(new Vector3D(0, 1, 0));
            Quaternion qs = new Quaternion(toRotAx, angles[1]);
            rYAx = qs * new Vector3D(0, 1, 0);
            rYAx = rYAx.UnitVector();
            rXAx = qs * temp;
            rXAx = rXAx.UnitVector();
            // Taking Z as X × Y keeps the frame right-handed.
            rZAx = rXAx.Cross(rYAx);
            rZAx = rZAx.UnitVector();

            Quaternion qp = new Quaternion(rYAx, angles[2]);

            rXAx = qp * rXAx;
            rXAx = rXAx.UnitVector();

            rZAx = qp * rZAx;
            rZAx = rZAx.UnitVector();
        }
    }
}
