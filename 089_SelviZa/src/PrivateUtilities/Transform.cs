namespace SelviZa.PrivateUtilities
{
	public class Transform
	{
		/// <summary>
		/// Perform a matrix transform with a 4x4 matrix of doubles on 
		/// points.  This computes
		///   dst = matrix * transpose(src)
		/// </summary>
		public static void MatrixMultiply(
		   double[] matrix,
		   byte[] src,
		   int srcStart,
		   byte[] dst,
		   int dstStart,
		   int elementCount)
		{
			// Forwards to G.A; the double overload is chosen by the matrix type.
			G.A(matrix, src, srcStart, dst, dstStart, elementCount);
		}

		/// <summary>
		/// Perform a matrix transform with a 4x4 matrix of doubles on 
		/// points.  This computes
		///   dst = matrix * (vector * transpose(src))
		///		where vector is broadcast across the lines of src before
		///		multplying by the matrix
		/// </summary>
		public static void MatrixMultiply(
		   double[] matrix,
		   double[] vector,
		   byte[] src,
		   int srcStart,
		   byte[] dst,
		   int dstStart,
		   int elementCount)
		{
			G.A(matrix, vector, src, srcStart, dst, dstStart, elementCount);
		}
		/// <summary>
		/// Perform a matrix transform with a 4x4 matrix of floats on 
		/// points.  This computes
		///   dst = matrix * transpose(src)
		/// </summary>
		public static void MatrixMultiply(
			float[] matrix,
			byte[] src,
			int srcStart,
			byte[] dst,
			int dstStart,
			int elementCount)
		{
			G.A(matrix, src, srcStart, dst, dstStart, elementCount);
		}
		/// <summary>
		/// Perform a matrix transform with a 4x4 matrix of floats on 
		/// points.  This computes
		///   dst = matrix * (vector * transpose(src))
		///		where vector is broadcast across the lines of src before
		///		multplying by the matrix
		/// </summary>
		public static void MatrixMultiply(
		   float[] matrix,
		   float[] vector,
		   byte[] src,
		   int srcStart,
		   byte[] dst,
		   int dstStart,
		   int elementCount)
		{
			// The vector is applied to each source point before the float matrix is applied.
			G.A(matrix, vector, src, srcStart, dst, dstStart, elementCount);
		}

		/// <summary>
		/// Multiplies each point in src by scale and writes the result to dst, with the double
		/// scale overload handled by G.A.
		/// </summary>
		public static void Scale(
			double scale,
			byte[] src,
			int srcStart,
			byte[] dst,
			int dstStart,
			int elementCount)
		{
			G.A(scale, src, srcStart, dst, dstStart, elementCount);
		}
		/// <summary>
		/// Same as the double overload, using a float scale factor.
		/// </summary>
		public static void Scale(
		float scale,
		byte[] src,
		int srcStart,
		byte[] dst,
		int dstStart,
		int elementCount)
		{
			G.A(scale, src, srcStart, dst, dstStart, elementCount);
		}
	}
}
