using System;

using SelviZa.Exceptions;

namespace SelviZa.LinearAlgebra
{
    /// <summary>
    /// represents a 3D position with polar coordinates
    /// </summary>
    public struct StandardPolarPoint
    {
        private double _Phi;
        private double _R;
        private double _Theta;

        private const double HalfPI = Math.PI / 2.0;

        /// <summary>
        /// returns an invalid point
        /// </summary>
        public static readonly StandardPolarPoint InvalidPoint =
            new StandardPolarPoint(PolarPoint.InvalidPoint.Theta, PolarPoint.InvalidPoint.Phi, PolarPoint.InvalidPoint.R);

        /// <summary>
        /// Creates polar point.
        /// </summary>
        /// <param name="theta">Azimuth in RAD.</param>
        /// <param name="phi">Polar angle [-PI/2; +PI/2] in RAD.</param>
        /// <param name="r">Polar radial distance.</param>
        public StandardPolarPoint(double theta, double phi, double r)
        {
            // Stored as given; angles are neither wrapped nor range-checked here.
            _Theta = theta;
            _Phi = phi;

            _R = r;
        }
        /// <summary>
        /// returns the r component of a cartesian point or PolarPoint.InvalidPoint.R for invalid cartesian point
        /// </summary>
        /// <param name="p">the cartesian point</param>
        /// <returns>the r value of the point</returns>
        private static double GetR(Point3D p)
        {
            // An invalid Cartesian point maps to the invalid radius, so the resulting polar point
            // is also treated as invalid.
            if (!p.Invalid)
                return Math.Sqrt(p.X * p.X + p.Y * p.Y + p.Z * p.Z);
            else
                return PolarPoint.InvalidPoint.R;
        }
        /// <summary>
        /// calculates the phi value for a specific r-value and z-value. The r-value is included in the formula to not recalculate the r value again
        /// </summary>
        /// <param name="x">the z value of a 3d point</param>
        /// <param name="r">the r value of a 3d point</param>
        /// <returns>the phi value</returns>
        private static double GetPhi(double x, double r)
        {
            // The first argument receives Z from the constructor. A zero radius (the origin) gets
            // phi 0 instead of a division by zero. E.g. (0,0,2) gives asin(1) = PI/2.
            if (r != 0)
                return Math.Asin(x / r);
            else
                return 0;
        }
        /// <summary>
        /// returns the inverse theta angle
        /// </summary>
        /// <param name="theta">the original theta angle</param>
        /// <returns>the inverse theta angle</returns>
        private static double GetTheta(double theta)
        {
            // Converts between this type's azimuth and the one passed to PolarPoint: theta 0
            // becomes PI/2. Applying it twice returns the input.
            return HalfPI - theta;
        }
        ///<summary>
        /// Creates a standard polar point from a Cartesian point.
        /// </summary>
        /// <param name="p3d">Cartesian point.</param>
        public StandardPolarPoint(Point3D p3d)
            : this(p3d, GetR(p3d))
        {
        }
        /// <summary>
        /// Creates a standard polar point from a cartesian point and his length
        /// </summary>
        /// <param name="p3d">the cartesian point</param>
        /// <param name="r">the point length</param>
        private StandardPolarPoint(Point3D p3d, double r)
            : this(
                p3d.Invalid ? PolarPoint.InvalidPoint.Theta : Math.Atan2(p3d.Y, p3d.X),
                p3d.Invalid ? PolarPoint.InvalidPoint.Phi : GetPhi(p3d.Z, r),
                r)
        {
        }
        /// <summary>
        /// Gets a <see cref="bool"/> value, indicating whether this polar point is valid.
        /// </summary>
        /// <value>true, if this polar point is valid, false otherwise.</value>
        public bool Valid
        {
            get
            {
                // A point is invalid only when all three components match InvalidPoint; any single
                // differing component makes it valid.
                return (Theta != InvalidPoint.Theta) ||
                    (Phi != InvalidPoint.Phi) ||
                    (R != InvalidPoint.R);
            }
        }

        ///<summary>
        /// Theta-component of this <see cref="StandardPolarPoint"/>.
        ///</summary>
        public double Theta
        {
            get { return _Theta; }
        }

        ///<summary>
        /// Phi-component of this <see cref="StandardPolarPoint"/> [-PI/2; +PI/2].
        ///</summary>
        public double Phi
        {
            get { return _Phi; }
        }

        /// <summary>
        /// R-component (radial distance) of this <see cref="StandardPolarPoint"/>.
        /// </summary>
        public double R
        {
            get { return _R; }
        }

        ///<summary>
        /// Converts this <see cref="StandardPolarPoint"/> to the <see cref="PolarPoint"/>.
        ///</summary>
        ///<returns>corresponding <see cref="PolarPoint"/>.</returns>
        public PolarPoint ToPolarPoint()
        {
            if (!Valid)
                return PolarPoint.InvalidPoint;

            return new PolarPoint(GetTheta(_Theta), Phi, R);
        }

        /// <summary>
        /// Converts this <see cref="StandardPolarPoint"/> to the <see cref="Point3D">Cartesian point</see>.
        /// </summary>
        /// <returns>Corresponding <see cref="Point3D">Cartesian point</see>.</returns>
        public Point3D ToCartesian()
        {
            if (!Valid)
                return Point3D.InvalidPoint;

            // a is the projection of R onto the XY plane; e.g. R 2, Phi PI/6 and Theta 0 give
            // (1.732, 0, 1).
            double a = R * Math.Cos(Phi);
            return new Point3D(
                Math.Cos(Theta) * a,
                Math.Sin(Theta) * a,
                 R * Math.Sin(Phi));
        }
        /// <summary>
        /// Compares two standard polar points
        /// </summary>
        /// <param name="point1">the first point</param>
        /// <param name="point2">the second point</param>
        /// <returns>true, if the given points are equal</returns>
        public static bool operator ==(StandardPolarPoint point1, StandardPolarPoint point2)
        {
            // All invalid points compare equal to one another, whatever components they hold.
            if (!point1.Valid)
                return !point2.Valid;

            return (point1.Theta == point2.Theta) && (point1.Phi == point2.Phi) && (point1.R == point2.R);
        }
        /// <summary>
        /// Compares two standard polar points
        /// </summary>
        /// <param name="point1">the first point</param>
        /// <param name="point2">the second point</param>
        /// <returns>false, if the given points are equal</returns>
        public static bool operator !=(StandardPolarPoint point1, StandardPolarPoint point2)
        {
            return !(point1 == point2);
        }

        ///<summary>
        /// Determines whether the given object is an equal standard polar point.
        /// </summary>
        /// <param name="obj">The object.</param>
        ///<returns>true, if the object is an equal <see cref="StandardPolarPoint"/>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj is StandardPolarPoint)
                return this == (StandardPolarPoint)obj;
            return false;
        }
        /// <summary>
        /// Calculates the hash-code of this instance.
        /// </summary>
        /// <returns>
        /// <see cref="T:System.Int32"></see> hash code of this instance.
        /// </returns>
        public override int GetHashCode()
        {
            return Theta.GetHashCode() + Phi.GetHashCode() + R.GetHashCode();
        }
    }
}
