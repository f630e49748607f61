using System;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CycloneModel.Geometry
{
    /// <summary>
    /// Class for 3D disks.
    /// This is a simple derivation of the PolarSurface class.
    /// The radius range of the disk is defined by that class, and the
    /// disk lies in the given plane.
    /// </summary>
    internal class CmDisk : CmPolarSurface
    {
		private CmPlaneWBasis _PlaneWBasis;

		public CmPlaneWBasis PlaneWBasis
		{
			set { _PlaneWBasis = new CmPlaneWBasis(value); }
			// Both accessors copy, so callers cannot change the stored plane through them; the
			// constructors, however, keep the reference they were given.
			get { return new CmPlaneWBasis(_PlaneWBasis); }
		}

		#region Constructors
        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other"></param>
        public CmDisk(CmDisk other)
            : base(other)
        {
            // The plane is shared with the source, not copied, unlike in CmEllipticCap's copy
            // constructor.
            _PlaneWBasis = other._PlaneWBasis;
        }

		/// <summary>
		/// Initialize disk
		/// </summary>
		/// <param name="planeWBasis">plane in which the disk lies</param>
		public CmDisk(CmPlaneWBasis planeWBasis)
        {
            _PlaneWBasis = planeWBasis;
        }

		/// <summary>
		/// Initialize disk
		/// </summary>
		/// <param name="planeWBasis">plane in which the disk lies</param>
		/// <param name="startRad">internal radius of the disk</param>
		/// <param name="endRad">external radius of the disk</param>
		public CmDisk(CmPlaneWBasis planeWBasis, double startRad, double endRad)
		{
			_PlaneWBasis = planeWBasis;

			SetRadiusRange(startRad, endRad);
			// The disk is always a full turn here; the radius range comes from the arguments.
			SetAngleRange(0, 2 * Math.PI);
		}
		#endregion

		#region Public Methods
        /// <summary>
        /// Transforms this geometry object by the given matrix.
        /// </summary>
        /// <param name="transform">The matrix to apply to the transform.</param>
        public override void TransformBy(CmTransform transform)
        {
            base.TransformBy(transform);
        }

        /// <summary>
        /// Gets the shortest distance from a point to the disk.
        /// </summary>
        /// <param name="rPoint">World point.</param>
        /// <param name="rDistance">Shortest signed distance between the point and the disk.</param>
        /// <param name="distSqrCutoff"></param>
        /// <returns>false if the point lies above the disk beyond the cutoff, otherwise true</returns>
        public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
        {
            Vector3D v = rPoint - Origin;
            // p is the height above the disk plane along ZAxis; a negative p means the point is
            // below it.
            double p = v.Dot(ZAxis);
            // Only points above the plane are culled; a point below is always measured, however
            // far away it is.
            if (p > 0 && p*p > distSqrCutoff)
            {
                rDistance = p;
                return false; // to be culled where distSqrCutoff> ris^2
            }

            Vector3D q = v - (p*ZAxis);
            double lenQSqr = q.LengthSquared;
            // Inside the outer rim the nearest point is straight down, so the distance is the
            // signed height alone. _StartRadius is not used, so the hole is ignored.
            if (lenQSqr < _EndRadius * _EndRadius) // Intersection point lies within the circle
            {
                rDistance = p;
                return true;
            }
            // Point is beyond the end of the circle
            double d = Math.Sqrt(lenQSqr) - _EndRadius;
            rDistance = Math.Sqrt(d * d + p * p);
            return true;
        }

        /// <summary>
        /// Gets the box around the outer circle of the disk, which lies in the plane through
        /// Origin with normal ZAxis.
        /// </summary>
        public override bool GetBoundingBox(out CmBbox3d pBbox)
        {
            Point3D[] point = new Point3D[2];
            Vector3D n = ZAxis;
            for (int i = 0; i < 3; i++)
            {
                double a = _EndRadius * Math.Sqrt(Math.Max(0.0, 1.0 - n[i] * n[i]));
                point[0][i] = Origin[i] - a;
                point[1][i] = Origin[i] + a;
            }
            pBbox = new CmBbox3d(2, point);
            return true;
        }
		#endregion
    }
}
