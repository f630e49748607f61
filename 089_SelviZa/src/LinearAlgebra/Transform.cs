/*
 * Combines a quaternion rotation, a translation and a uniform scale into one transform whose
 * fields are fixed at construction, where the rotation matrix and a 3x4 matrix built from all
 * three are cached. Points are mapped through the 3x4 matrix, while vectors are mapped through
 * rotation and scale only. The byte-buffer methods pass these matrices, flattened to nine entries,
 * to PrivateUtilities.Transform; their float variants first narrow the entries to float. Inverse
 * and ApplyInverseTo build or apply the reverse mapping.
 */
namespace SelviZa.LinearAlgebra
{
	public class Transform : ITransform
	{
		public static Transform Identity
		{
			get { return _IdentityTransform; }
		}

		/// <summary>
		/// Uses scale 1.0 and a default translation, and the null quaternion leaves the rotation at
		/// the identity default.
		/// </summary>
		private static Transform _IdentityTransform = new Transform(null, default(Vector3D), 1.0);

		private double _Scale;
		private Quaternion _Quaternion = new Quaternion(Matrix3x3.IdentityMatrix);
		private Vector3D _Translation = default(Vector3D);
		private bool _IsIdentity;

		private Matrix3x4 _Matrix;
		private Matrix3x3 _RotationMatrix;

		public Transform(Quaternion quaternion, Vector3D translation, double scale)
		{
			// Starts true and is cleared by a non-identity rotation, a scale other than 1.0 or a
			// translation of nonzero length. No field changes after construction, so the flag
			// stays accurate.
			_IsIdentity = true;

			// A null quaternion keeps the identity quaternion from the field initializer.
			if (quaternion != null)
			{
				_Quaternion = quaternion;

				if (!_Quaternion.IsIdentity)
				{
					_IsIdentity = false;
				}
			}

			_Scale = scale;

			if (_Scale != 1.0)
			{
				_IsIdentity = false;
			}

			_Translation = translation;

			if (!_Translation.IsZeroLength)
			{
				_IsIdentity = false;
			}

			_RotationMatrix = _Quaternion.RotationMatrix;

			// The combined matrix starts from the unscaled rotation and the translation, and
			// ScaleMatrix then applies the scale, so _RotationMatrix stays pure rotation for the
			// Rotate methods.
			_Matrix = new Matrix3x4(_RotationMatrix, translation);
			_Matrix.ScaleMatrix(scale);			
		}

		public Point3D ApplyTo(Point3D point)
		{
			return _Matrix * point;
		}

		public void ScaleDouble(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			PrivateUtilities.Transform.Scale(_Scale, src, srcStart, dst, dstStart, elementCount);
		}

		public void ScaleFloat(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			PrivateUtilities.Transform.Scale((float)_Scale, src, srcStart, dst, dstStart, elementCount);
		}

		public void TransformDouble(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			double[] translationVector = new double[] {_Matrix.TranslationVector[0], _Matrix.TranslationVector[1], _Matrix.TranslationVector[2]};
			PrivateUtilities.Transform.MatrixMultiply(_Matrix.Matrix.Array(), translationVector, src, srcStart, dst, dstStart, elementCount);
		}

		public void TransformFloat(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			// The nine double entries are narrowed to float so the float overload of
			// MatrixMultiply can be used, which drops precision to single.
			float[] matrix = new float[9];
			double[] tmp = _Matrix.Matrix.Array();
			for (int i=0; i<9; i++)
				matrix[i] = (float)tmp[i];
			float[] translationVector = new float[] {(float)_Matrix.TranslationVector[0], 
													   (float)_Matrix.TranslationVector[1],
													   (float)_Matrix.TranslationVector[2]};
			PrivateUtilities.Transform.MatrixMultiply(matrix, translationVector, src, srcStart, dst, dstStart, elementCount);
		}

		public void RotateDouble(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			PrivateUtilities.Transform.MatrixMultiply(_RotationMatrix.Array(), src, srcStart, dst, dstStart, elementCount);
		}

		public void RotateFloat(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			float[] matrix = new float[9];
			double[] tmp = _RotationMatrix.Array();
			for (int i=0; i<9; i++)
				matrix[i] = (float)tmp[i];
			PrivateUtilities.Transform.MatrixMultiply(matrix, src, srcStart, dst, dstStart, elementCount);
		}

		public void RotateAndScaleDouble(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			PrivateUtilities.Transform.MatrixMultiply(_Matrix.Matrix.Array(), src, srcStart, dst, dstStart, elementCount);
		}

		public void RotateAndScaleFloat(byte[] src, int srcStart, byte[] dst, int dstStart, int elementCount)
		{
			float[] matrix = new float[9];
			double[] tmp = _Matrix.Matrix.Array();
			for (int i=0; i<9; i++)
				matrix[i] = (float)tmp[i];
			PrivateUtilities.Transform.MatrixMultiply(matrix, src, srcStart, dst, dstStart, elementCount);
		}

		#region geometry methods

		/// <summary>
		/// Vectors ignore translation, so only rotation and then scale are applied.
		/// </summary>
		public Vector3D ApplyTo(Vector3D vector)
		{
			return _Scale * Rotate(vector);
		}

		public double ApplyTo(double scalar)
		{
			return _Scale * scalar;
		}

		public Vector3D Rotate(Vector3D vector)
		{
			return _RotationMatrix * vector;
		}

		public Vector3DFloat Rotate(Vector3DFloat vector)
		{
			return (Vector3DFloat)Rotate((Vector3D)vector);
		}
		#endregion

		#region properties
		public double Scale
		{
			get { return _Scale; }
		}

		public Quaternion Quaternion
		{
			get { return _Quaternion; }
		}

		public Vector3D Translation
		{
			get { return _Translation; }
		}

		public Matrix3x4 Matrix
		{
			get { return _Matrix; }
		}

		public Matrix3x3 Rotation
		{
			get { return _RotationMatrix; }
		}

		public Point3D ApplyInverseTo(Point3D pt)
		{
			// The steps run in this order: divide out the scale, subtract the translation, then
			// rotate by the inverse quaternion.
			Point3D newPoint = pt / _Scale - _Translation;
			newPoint = _Quaternion.Inverse * newPoint;
			return newPoint;
		}

		public Transform Inverse
		{
			get
			{
				Quaternion quaternionInv = _Quaternion.Inverse;
				// The new translation is the old one negated, multiplied by the old scale and
				// rotated by the inverse quaternion. For example, with identity rotation,
				// translation (1, 0, 0) and scale 2, the inverse has translation (-2, 0, 0) and
				// scale 0.5.
				return new Transform(quaternionInv, quaternionInv * (-_Translation * _Scale), 1.0 / _Scale);
			}
		}

		public bool IsIdentity
		{
			get { return _IsIdentity; }
		}

		#endregion
	}
}
