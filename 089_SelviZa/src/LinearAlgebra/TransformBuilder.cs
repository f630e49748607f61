using SelviZa.Exceptions;

namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// Utility class for accumulating multiple <see cref="ITransform"/>'s in a single operation.
	/// </summary>
	/// <remarks>
	/// <see cref="ITransform"/>'s are not unique as they can include a rotation about any
	/// one of an infinite number of axes with associated positions which can be combined to
	/// form a rotation about any other axes or with no translation. To properly
	/// combine <see cref="ITransform"/>s where they include a rotation they must all maintain the
	/// same axis. <see cref="TransformBuilder"/> is used to combine the <see cref="ITransform"/>s
	/// to ensure this is done properly.
	/// </remarks>
	public class TransformBuilder
	{
		/// <summary>
		/// Starts as the identity: no rotation, zero translation and scale 1.
		/// </summary>
		private Quaternion _Quaternion = new Quaternion(Matrix3x3.IdentityMatrix);
		private Vector3D _Translation  = new Vector3D(0);
		private double _Scale = 1.0;

		/// <summary>
		/// Ready to collect <see cref="ITransform"/>'s
		/// </summary>
		public TransformBuilder() {}

		/// <summary>
		/// Gets the <see cref="Quaternion"/> equivalent to all applied rotations
		/// </summary>
		public Quaternion Quaternion
		{ 
			get { return _Quaternion; }
		}
		
		/// <summary>
		/// Gets the translation equivalent to all applied translations
		/// </summary>
		public Vector3D Translation
		{ 
			get { return _Translation; }
		}

		/// <summary>
		/// Gets the scale equivalent to all applied scalings
		/// </summary>
		public double Scale
		{
			get { return _Scale; }
		}

		/// <summary>
		/// Apply a <see cref="Quaternion"/>
		/// </summary>
		/// <param name="quaternion">rotation to apply</param>
		public void Apply(Quaternion quaternion)
		{
			// The new rotation is multiplied in front of the accumulated one, and the accumulated
			// translation is rotated too, so earlier steps are carried through it.
			_Quaternion = quaternion * _Quaternion;
			_Translation = quaternion * _Translation;
		}

		/// <summary>
		/// Apply a translation
		/// </summary>
		/// <param name="translation">translation to apply</param>
		public void Apply(Vector3D translation)
		{
			// The translation is divided by the current scale; e.g. after Apply(2.0), applying
			// (4,0,0) adds (2,0,0).
			_Translation += translation/_Scale;
		}

		/// <summary>
		/// Apply a scaling
		/// </summary>
		/// <param name="scale">scaling to apply</param>
		public void Apply(double scale)
		{
			// A zero scale is rejected, which also keeps the later division by _Scale finite.
			if (scale == 0.0)
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.IllegalArgument);
			
			_Scale *= scale;
		}

		/// <summary>
		/// Apply an <see cref="ITransform"/>
		/// </summary>
		/// <param name="transform">transform to apply</param>
		public void Apply(ITransform transform)
		{
			// scale is eliminated from only translation so always apply after translation
			Apply(transform.Quaternion);
			// Swapping these steps would change the scale the translation is divided by.
			Apply(transform.Translation);
			Apply(transform.Scale);
		}

		/// <summary>
		/// Apply the inverse of a <see cref="Quaternion"/>
		/// </summary>
		/// <param name="quaternion">rotation to apply</param>
		public void ApplyInverse(Quaternion quaternion)
		{
			Apply(-quaternion);
		}

		/// <summary>
		/// Apply the inverse of a translation
		/// </summary>
		/// <param name="translation">translation to apply</param>
		public void ApplyInverse(Vector3D translation)
		{
			Apply(-translation);
		}

		/// <summary>
		/// Apply the inverse of a scaling
		/// </summary>
		/// <param name="scale">scaling to apply</param>
		public void ApplyInverse(double scale)
		{
			if (scale == 0.0)
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.IllegalArgument);

			// The inverse is the reciprocal; e.g. 4 becomes 0.25.
			Apply(1.0/scale);
		}
		
		/// <summary>
		/// Get the <see cref="ITransform"/> from the accumulated operations.
		/// </summary>
		/// <returns>the accumulated transform</returns>
		public ITransform GetTransform()
		{
			return new Transform(_Quaternion, _Translation, _Scale);
		}
	}
}
