using System;

namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// Performs the compression and reconstruction of a unit vector according
	/// to a defined technique. This class provides static methods for
	/// compressing, decompressing and estimating the resulting error.
	/// </summary>
	public static class VectorCompressorBaryCentric
	{
		/// <summary>
		/// Determine the angular error of a vector determined by the
		/// given compression depth.
		/// </summary>
		/// <param name="compressDepth">Compression depth (number of recursions)</param>
		/// <returns>The compression error in radians</returns>
		public static double AngularError(int compressDepth)
		{
			// maximum Cartesian distance from barycentric center to
			// the vertices of a spherical triangle of side length sqrt(6)/3, which has
			// barycentric center at the Cartesian origin.
			// Calculated as sqrt(6)/3 / ( 2 ** compressDepth )
			double cartesianDistance = Math.Sqrt(6)/3 / (1 << compressDepth);

			// maximum angular distance that can be attained is the angle subtended by this distance,
			// which is atan ( 2 ** .5 * 2 ** -compressDepth )
			double angularDistance = Math.Atan(cartesianDistance * Math.Sqrt(3));

			// The Cartesian bound halves with each level. Depth 0 gives 0.8165 × sqrt(3) ≈ 1.414,
			// and atan of that ≈ 0.955 rad. Depth 1 gives ≈ 0.615 rad. Tolerances.Angle is added
			// on top.
			return angularDistance + Tolerances.Angle;
		}

		/// <summary>
		/// Compress the given vector. This encodes the signs of the
		/// vector in a factor of 8, and uses spherical triangles to
		/// bound the angular error of the vector by a certain amount.
		/// The angular error depends on the compression depth, and
		/// is determined by the AngularError() method.
		/// The returned value can be decoded with the method
		/// DecompressVector().
		/// </summary>
		/// <param name="vector">Vector to compress</param>
		/// <param name="compressDepth">Depth of compression in range 0 to 10</param>
		/// <returns>
		/// Encoding of the vector. Returns -1 if vector is ZeroVector.
		/// This routine is destructive, it destroys the value of the vector.
		/// </returns>
		public static int CompressVector(Vector3D vector, int compressDepth)
		{
			// encode sign of the vector
			int signEncoding = 0;
			// Bits 4, 2 and 1 mark a nonnegative X, Y and Z, and zero counts as positive. The
			// components are then made absolute, so only the first octant remains.
			if (vector.X >= 0)
				signEncoding = 4;
			else
				vector.X = -vector.X;
			if (vector.Y >= 0)
				signEncoding |= 2;
			else
				vector.Y = -vector.Y;
			if (vector.Z >= 0)
				signEncoding |= 1;
			else
				vector.Z = -vector.Z;

			// translate to 2-simplex
			double barycentricSum = vector.X + vector.Y + vector.Z;
			// -1 is the marker that DecompressVector turns back into ZeroVector.
			if (barycentricSum == 0)
				return -1;
			double x = vector.X / barycentricSum;
			double y = vector.Y / barycentricSum;
			double z = vector.Z / barycentricSum;
				
			// scale barycentric coordinates to factor
			int baryCentricEncoding = 0;
			// Each level picks one of four subtriangles: a corner whose coordinate exceeds 0.5
			// (codes 0, 1, 2) or the inverted middle one (code 3). It then rescales the
			// coordinates into that subtriangle. The first level ends up in the highest bit pair.
			for (int i = 0; i < compressDepth; i++)
				if (x > .5)
				{
					x = 2 * x - 1;
					y = 2 * y;
					z = 2 * z;
					baryCentricEncoding <<= 2;
				}
				else if (y > .5)
				{
					x = 2 * x;
					y = 2 * y - 1;
					z = 2 * z;
					baryCentricEncoding = (baryCentricEncoding << 2) + 1;
				}
				else if (z > .5)
				{
					x = 2 * x;
					y = 2 * y;
					z = 2 * z - 1;
					baryCentricEncoding = (baryCentricEncoding << 2) + 2;
				}
				else
				{
					double newX = 2 * (x + z) - 1;
					double newY = 2 * (y + z) - 1;
					double newZ = 1 - 2 * z;
					x = newX;
					y = newY;
					z = newZ;
					baryCentricEncoding = (baryCentricEncoding << 2) + 3;
				}
			// compressed encoding has sign bits, then two bits for each level.
			int compression = signEncoding | (baryCentricEncoding << 3);
			return compression;
		}
		/// <summary>
		/// Decompress the given vector (4,6) barycentric encoding
		/// and generate an approximation of the original vector.
		/// </summary>
		/// <param name="compressedVectorEncoding">Compressed value from CompressVector()</param>
		/// <param name="compressDepth">Depth of compression in range 0 to 10, must be the same
		/// as generated CompressVector()</param>
		/// <returns>Approximation of the original vector</returns>
		public static Vector3D DecompressVector(int compressedVectorEncoding, int compressDepth)
		{
			if (compressedVectorEncoding == -1)
				return Vector3D.ZeroVector;
			int signs = compressedVectorEncoding & 7;
			int baryCentricEncoding = compressedVectorEncoding >> 3;
			
			// expand barycentric encoding
			double x = 1.0/3, y = 1.0/3, z = 1.0/3;
			// The lowest bit pair holds the last level, so inverse steps run from the centroid of
			// the innermost subtriangle outward.
			for (int i=0; i<compressDepth; i++)
			{
				int selector = baryCentricEncoding & 3;
				baryCentricEncoding >>= 2;
				if (selector == 0)
				{
					x = (x + 1)/2;
					y = y/2;
					z = z/2;
				}
				else if (selector == 1)
				{
					x = x/2;
					y = (y + 1)/2;
					z = z/2;
				}
				else if (selector == 2)
				{
					x = x/2;
					y = y/2;
					z = (z + 1)/2;
				}
				else
				{
					double newX = (x+z)/2;
					double newY = (y+z)/2;
					double newZ = (1 - z)/2;
					x = newX; y = newY; z = newZ;
				}
			}
			// apply signs
			if ((signs & 4) == 0) x = -x;
			if ((signs & 2) == 0) y = -y;
			if ((signs & 1) == 0) z = -z;

			// The rebuilt point lies on the plane x + y + z = 1, not on the sphere, so it is
			// normalized.
			return new Vector3D(x, y, z).UnitVector(); 
		}
	}
}
