using System;

namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// The default tolerances of the geometry comparisons.
	/// </summary>
	public static class Tolerances
	{
		/// <summary>Relative tolerance for doubles.</summary>
		public const double Epsilon = 1.0e-5;

		/// <summary>Relative tolerance for floats.</summary>
		public const float EpsilonFloat = 1.0e-4f;

		/// <summary>Absolute length tolerance in world units.</summary>
		public const double Length = 1.0e-6;

		/// <summary>Square of <see cref="Length"/>.</summary>
		public const double LengthSquared = Length * Length;

		/// <summary>Angle tolerance in radians.</summary>
		public const double Angle = 1.0e-6;

		/// <summary>Cosine of <see cref="Angle"/>: unit vectors whose dot product reaches it are parallel.</summary>
		public static readonly double CosAngle = Math.Cos(Angle);
	}
}
