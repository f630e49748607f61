using System;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom
{
	/// <summary>
	/// Provides a set of extension methods for the <see cref="IHelmert3D"/> that provide support for retrieving transform
	/// matrices.
	/// </summary>
	public static class Helmert3DExtensions
	{
		/// <summary>
		/// Gets a <see cref="Matrix4D"/> by creating the rotation, scale and shifting taking the rotation origin into account.
		/// </summary>
		public static Matrix4D CreateTransform(this IHelmert3D helmert3D)
		{
			if (helmert3D == null)
			{
				throw new ArgumentNullException(nameof(helmert3D));
			}

			// Matrix products do not commute, so this order of steps must stay: move the rotation
			// origin to zero, rotate, scale, move back, then shift.
			return Matrix4D.CreateTranslation(-helmert3D.RotationOrigin) *
				   Matrix4D.CreateRotation(helmert3D.Rotation) *
				   Matrix4D.CreateScale(helmert3D.Scale) * Matrix4D.CreateTranslation(helmert3D.RotationOrigin) *
				   Matrix4D.CreateTranslation(helmert3D.Shift);
		}

		/// <summary>
		/// Gets a <see cref="Matrix4D"/> by creating the rotation, scale and shifting taking the rotation origin into account.
		/// Parts that are not defined are left out.
		/// </summary>
		public static Matrix4D CreateTransformNaNAware(this IHelmert3D helmert3D)
		{
			if (helmert3D == null)
			{
				throw new ArgumentNullException(nameof(helmert3D));
			}

			// Starting from identity means that if every part is undefined, the result leaves
			// points unchanged rather than turning them into NaN.
			var matrix = Matrix4D.Identity;
			var rotationOrigin = helmert3D.RotationOrigin;

			// A single NaN coordinate would spread NaN through the whole matrix, so a part with
			// any undefined component is dropped as a whole.
			if (!rotationOrigin.IsPartialNaN)
			{
				matrix *= Matrix4D.CreateTranslation(-helmert3D.RotationOrigin);
			}

			var rotation = helmert3D.Rotation;

			if (!rotation.IsPartialNaN)
			{
				matrix *= Matrix4D.CreateRotation(helmert3D.Rotation);
			}

			if (!double.IsNaN(helmert3D.Scale))
			{
				matrix *= Matrix4D.CreateScale(helmert3D.Scale);
			}

			// This is the closing half of the origin pair. It passes the same check as the opening
			// translation, so either both are applied or neither.
			rotationOrigin = helmert3D.RotationOrigin;

			if (!rotationOrigin.IsPartialNaN)
			{
				matrix *= Matrix4D.CreateTranslation(helmert3D.RotationOrigin);
			}

			var shift = helmert3D.Shift;

			if (!shift.IsPartialNaN)
			{
				matrix *= Matrix4D.CreateTranslation(helmert3D.Shift);
			}

			return matrix;
		}

		/// <summary>
		/// Gets a value indicating whether this transformation has any undefined value
		/// </summary>
		public static bool IsUndefined(this IHelmert3D helmert3D)
		{
			// A null transformation counts as undefined, so unlike the other helpers this one
			// never throws.
			if (helmert3D == null)
			{
				return true;
			}

			// Any single NaN in scale, rotation or shift makes the whole transformation count as
			// undefined. The rotation origin is not part of this test.
			if (double.IsNaN(helmert3D.Scale))
			{
				return true;
			}

			if (double.IsNaN(helmert3D.Rotation.X))
			{
				return true;
			}

			if (double.IsNaN(helmert3D.Rotation.Y))
			{
				return true;
			}

			if (double.IsNaN(helmert3D.Rotation.Z))
			{
				return true;
			}

			if (double.IsNaN(helmert3D.Shift.X))
			{
				return true;
			}

			if (double.IsNaN(helmert3D.Shift.Y))
			{
				return true;
			}

			return double.IsNaN(helmert3D.Shift.Z);
		}

		/// <summary>
		/// Gets a value indicating whether this transformation has no defined or identity values
		/// </summary>
		public static bool IsUndefinedOrZero(this IHelmert3D helmert3D)
		{
			// A null argument returns true here through IsUndefined, so IsZero is never reached
			// with null.
			return helmert3D.IsUndefined() || helmert3D.IsZero();
		}

		/// <summary>
		/// Gets a value indicating whether this transformation has no transformation values
		/// </summary>
		public static bool IsZero(this IHelmert3D helmert3D)
		{
			if (helmert3D == null)
			{
				throw new ArgumentNullException(nameof(helmert3D));
			}

			// Every component, scale included, is tested against zero with a tolerance of 1e-12.
			// The first one outside it ends the test early.
			if (!MathPrecision.AlmostZero(helmert3D.Scale, 1e-12))
			{
				return false;
			}

			if (!MathPrecision.AlmostZero(helmert3D.Rotation.X, 1e-12))
			{
				return false;
			}

			if (!MathPrecision.AlmostZero(helmert3D.Rotation.Y, 1e-12))
			{
				return false;
			}

			if (!MathPrecision.AlmostZero(helmert3D.Rotation.Z, 1e-12))
			{
				return false;
			}

			if (!MathPrecision.AlmostZero(helmert3D.Shift.X, 1e-12))
			{
				return false;
			}

			if (!MathPrecision.AlmostZero(helmert3D.Shift.Y, 1e-12))
			{
				return false;
			}

			return MathPrecision.AlmostZero(helmert3D.Shift.Z, 1e-12);
		}
	}
}
