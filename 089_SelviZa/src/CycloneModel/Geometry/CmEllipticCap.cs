using System;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CycloneModel.Geometry
{
    /// <summary>
    /// A dome with a circular edge that can be translated and rotated from the given plane.
    /// </summary>
    internal class CmEllipticCap : CmPolarSurface
    {
		private CmPlaneWBasis _PlaneWBasis;
		private double _Height;

		/// <summary>
		/// The dome height is half the outer radius; Set applies this ratio and the distance code
		/// assumes it.
		/// </summary>
		private const double HeightToRadiusRatio = 0.5;

		public CmPlaneWBasis PlaneWBasis
		{
			set { _PlaneWBasis = new CmPlaneWBasis(value); }
			get { return new CmPlaneWBasis(_PlaneWBasis); }
		}

		public double Height
		{
            set { _Height = value; }
            get { return _Height; }
        }

		#region Constructors
		public CmEllipticCap()
		{
        }

		/// <summary>
		/// Copy Constructor.
		/// </summary>
		public CmEllipticCap(CmEllipticCap src)
			: base(src)
		{
			_PlaneWBasis = new CmPlaneWBasis(src._PlaneWBasis);
			_Height = src.Height;
		}

		/// <summary>
		/// Initializes a dome using a rotated and translated plane
		/// </summary>
		/// <param name="planeWBasis">The plane from which to draw the dome.</param>
		/// <param name="startRad">internal radius</param>
		/// <param name="endRad">external radius</param>
		public CmEllipticCap(CmPlaneWBasis planeWBasis, double startRad, double endRad)
		{
			Set(planeWBasis, startRad, endRad);
		}

		/// <summary>
		/// Initializes a dome using a rotated and translated plane 
		/// </summary>
		/// <param name="planeWBasis">The plane from which to cast out the dome. </param>
		/// <param name="startRad">internal radius</param>
		/// <param name="endRad">external radius</param>
		private void Set(CmPlaneWBasis planeWBasis, double startRad, double endRad)
		{
			_PlaneWBasis = planeWBasis;
			SetRadiusRange(startRad, endRad);
			SetAngleRange(0, 2 * Math.PI);

			// Height is derived here; setting Height later does not change the shape used by the
			// distance test.
			_Height = HeightToRadiusRatio * endRad;

			//calculate from PlaneWBasis
			Origin = _PlaneWBasis.PlaneOrigin;

			Vector3D Z = _PlaneWBasis.Normal; // Z axis
			// Builds an orthonormal frame with Z along the plane normal; the transposed matrix
			// turns it into the rotation.
			Vector3D X = Z.PerpendicularVectorAligned();
			Vector3D Y = Z.Cross(X);

			Matrix3x3 M = new Matrix3x3(X, Y, Z).Transpose();
			Rotation = new Quaternion(M);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Gets the signed distance from a point to the elliptic cap.
		/// </summary>
		/// <param name="rPoint">World point.</param>
		/// <param name="rDistance">Shortest signed distance between the point and the cap.
		///                         The value is negative if the point is within the surface
		///                         and positive if outside the surface.</param>
		/// <param name="distSqrCutoff">no effect</param>
		/// <returns>returns true</returns>
		public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
		{
			// This start value is always overwritten on every return path below.
			rDistance = (distSqrCutoff > 1) ? distSqrCutoff : 1;

			// The dome is modelled as a sphere cap of radius outRadius, with its centre lowered so
			// the top sits at half the radius above Origin.
			double outRadius = _EndRadius / 0.60961179405;
			double inRadius = _EndRadius * HeightToRadiusRatio * 0.60961179405;
			Vector3D deltaDist;

			Vector3D Z = ZAxis;//Z axis

			// outer part of dome
			Point3D outCir = Origin - Z * (outRadius - _EndRadius * HeightToRadiusRatio);
			deltaDist = rPoint - outCir;

			double length = deltaDist.Length;
			double lengthHeight = deltaDist.Dot(Z);

			// The ratio is the cosine of the angle from the cap axis; above this threshold the
			// point lies within the spherical top part. Points exactly at the centre give length
			// zero and a NaN ratio, which fails this test.
			if (lengthHeight / length >= 0.853850938)
			{
				rDistance = length - outRadius;
				return true;
			}

			// inner part of dome
			deltaDist = rPoint - Origin;
			lengthHeight = deltaDist.Dot(Z);
			Vector3D vecInRad = deltaDist - lengthHeight * Z;
			double inRadSqr = vecInRad.LengthSquared;

			// Below the base plane this uses the same disk distance as CmDisk, with the value
			// negative inside the rim.
			if (lengthHeight < 0)
			{
				if (inRadSqr < (_EndRadius * _EndRadius)) // Intersection point lies within the circle
				{
					rDistance = lengthHeight;
				}
				else
				{ // Point is beyond the end of the circle
					double p = Math.Sqrt(inRadSqr) - _EndRadius;
					rDistance = Math.Sqrt(p * p + lengthHeight * lengthHeight);
				}
			}
			else
			{
				// Above the plane near the rim the edge is treated as a torus-like rounding of
				// radius inRadius.
				double oldEndRadius = _EndRadius - inRadius;
				double p = Math.Sqrt(inRadSqr) - oldEndRadius;

				rDistance = Math.Sqrt(p * p + lengthHeight * lengthHeight) - inRadius;
			}

			return true;
		}

		public override bool GetBoundingBox(out CmBbox3d pRBbox)
		{
			// The box is cached and cleared only by TransformBy, so a later change of plane,
			// radius or height does not update it.
			if (!(_BoundingBox == null))
			{
				pRBbox = new CmBbox3d(_BoundingBox);

				return true;
			}

			Point3D center = _PlaneWBasis.PlaneOrigin;
			Vector3D norm = _PlaneWBasis.Normal;

			Vector3D u, v;
			_PlaneWBasis.GetBasis(out u, out v);

			Point3D[] point = new Point3D[4];
			for (int i = 0; i < 3; i++)
			{
				// This is the extent of a circle of _EndRadius along each world axis in plane u,v;
				// the box is then pushed up by Height along the normal.
				double a = _EndRadius * Math.Sqrt(u[i] * u[i] + v[i] * v[i]);
				point[0][i] = center[i] - a;
				point[1][i] = center[i] + a;
			}

			Vector3D D = Height * norm;
			point[2] = point[0] + D;
			point[3] = point[1] + D;

			pRBbox = new CmBbox3d(4, point);
			_BoundingBox = new CmBbox3d(pRBbox);

			return true;
		}
		#endregion
    }
}
