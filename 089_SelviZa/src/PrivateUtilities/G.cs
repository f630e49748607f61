/*
 * Applies an affine map or a uniform scale to packed xyz triples inside byte buffers. The matrix
 * overloads without a vector pass a zero translation to the full ones. The double and float
 * families differ only in element width, 24 or 12 bytes.
 */
using System;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// The buffer kernels behind Transform: each element is three coordinates (doubles or
	/// floats) at byte positions srcStart and dstStart; the 3x3 matrix is row-major.
	/// </summary>
	internal static class G
	{
		public static void A(double[] matrix, byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			A(matrix, new double[3], src, srcStart, dst, dstStart, elementCount);
		}

		public static void A(double[] matrix, double[] vector, byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			double[] p = new double[3];
			double[] q = new double[3];
			// Both buffers must hold elementCount triples after their start positions, otherwise
			// Buffer.BlockCopy throws.
			for (int e = 0; e < elementCount; e++)
			{
				// Each triple is copied out before its result is written, so src and dst may be
				// the same buffer at the same start.
				Buffer.BlockCopy(src, srcStart + e * 24, p, 0, 24);
				for (int i = 0; i < 3; i++)
					q[i] = matrix[3 * i] * p[0] + matrix[3 * i + 1] * p[1] + matrix[3 * i + 2] * p[2] + vector[i];
				Buffer.BlockCopy(q, 0, dst, dstStart + e * 24, 24);
			}
		}

		public static void A(float[] matrix, byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			A(matrix, new float[3], src, srcStart, dst, dstStart, elementCount);
		}

		public static void A(float[] matrix, float[] vector, byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			float[] p = new float[3];
			float[] q = new float[3];
			for (int e = 0; e < elementCount; e++)
			{
				Buffer.BlockCopy(src, srcStart + e * 12, p, 0, 12);
				for (int i = 0; i < 3; i++)
					q[i] = matrix[3 * i] * p[0] + matrix[3 * i + 1] * p[1] + matrix[3 * i + 2] * p[2] + vector[i];
				Buffer.BlockCopy(q, 0, dst, dstStart + e * 12, 12);
			}
		}

		public static void A(double scale, byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			double[] p = new double[3];
			for (int e = 0; e < elementCount; e++)
			{
				Buffer.BlockCopy(src, srcStart + e * 24, p, 0, 24);
				// All three coordinates are scaled alike with no translation, so a scale of 2
				// turns (1,2,3) into (2,4,6).
				for (int i = 0; i < 3; i++)
					p[i] *= scale;
				Buffer.BlockCopy(p, 0, dst, dstStart + e * 24, 24);
			}
		}

		public static void A(float scale, byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			float[] p = new float[3];
			for (int e = 0; e < elementCount; e++)
			{
				Buffer.BlockCopy(src, srcStart + e * 12, p, 0, 12);
				for (int i = 0; i < 3; i++)
					p[i] *= scale;
				Buffer.BlockCopy(p, 0, dst, dstStart + e * 12, 12);
			}
		}
	}
}
