using System;

using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom
{
	/// <summary>
	/// Contains extension methods for the <see cref="IHelmertXYH"/> interface.
	/// </summary>
	public static class HelmertXYHExtensions
	{
		/// <summary>
		/// Creates a transformation matrix for the given <see cref="IHelmertXYH"/> using the <see cref="Matrix4D"/> class.
		/// </summary>
		/// <param name="helmertXYH">The input <see cref="IHelmertXYH"/>.</param>
		/// <returns>The resulting transformation matrix.</returns>
		public static Matrix4D CreateTransform(this IHelmertXYH helmertXYH) {
			if (helmertXYH == null) {
				throw new ArgumentNullException(nameof(helmertXYH));
			}

			// Factors run left to right: move the rotation origin to zero, rotate about Z, scale X
			// and Y only, move back, then shift. Swapping scale and rotation is harmless for a
			// uniform scale, but moving the shift before the back-translation changes nothing
			// while moving it before rotation would rotate the shift too.
			return
				Matrix4D.CreateTranslation(new Vector3D(-helmertXYH.RotationOrigin, 0)) *
				Matrix4D.CreateRotationZ(helmertXYH.Rotation) *
				Matrix4D.CreateScale(helmertXYH.Scale, helmertXYH.Scale, 1.0) *
				Matrix4D.CreateTranslation(new Vector3D(helmertXYH.RotationOrigin, 0)) *
				Matrix4D.CreateTranslation(new Vector3D(helmertXYH.Shift, helmertXYH.HeightShift));
		}

		/// <summary>
		/// Creates a transformation matrix for the given <see cref="IHelmertXYH"/> by considering incomplete coordinates, setting them to zero.
		/// </summary>
		/// <param name="helmertXYH">The input <see cref="IHelmertXYH"/>.</param>
		/// <returns>The resulting transformation matrix.</returns>
		public static Matrix4D CreateTransformNaNAware(this IHelmertXYH helmertXYH) {
			if (helmertXYH == null) {
				throw new ArgumentNullException(nameof(helmertXYH));
			}

			// Start from identity so every skipped step leaves the matrix unchanged; with all
			// values NaN the result is the identity.
			var trafo = Matrix4D.Identity;

			// first rotation origin
			{
				var rotOrigin = helmertXYH.RotationOrigin;

				// A partly NaN origin is treated as zero, so both origin translations are skipped
				// and rotation happens about zero.
				if (!rotOrigin.IsPartialNaN) {
					trafo *= Matrix4D.CreateTranslation(new Vector3D(-helmertXYH.RotationOrigin, 0));
				}
			}

			// then rotation
			if (!double.IsNaN(helmertXYH.Rotation)) {
				trafo *= Matrix4D.CreateRotationZ(helmertXYH.Rotation);
			}

			// then scaling
			if (!double.IsNaN(helmertXYH.Scale)) {
				trafo *= Matrix4D.CreateScale(helmertXYH.Scale, helmertXYH.Scale, 1.0);
			}

			// eventually translation of rotation origin
			{
				var rotOrigin = helmertXYH.RotationOrigin;

				if (rotOrigin.IsPartialNaN) {
					// Translating by zero equals skipping the step; the pair with the earlier
					// origin step must stay symmetric.
					trafo *= Matrix4D.CreateTranslation(new Vector3D(new Vector2D(), z: 0.0));
				} else {
					trafo *= Matrix4D.CreateTranslation(new Vector3D(helmertXYH.RotationOrigin, 0));
				}
			}

			// then shift
			{
				var shift = helmertXYH.Shift;

				if (!shift.IsPartialNaN) {
					// A shift with only one NaN component is dropped entirely rather than applied
					// on the remaining axis.
					trafo *= Matrix4D.CreateTranslation(new Vector3D(helmertXYH.Shift, 0));
				}
			}

			// finally height shift
			if (!double.IsNaN(helmertXYH.HeightShift)) {
				trafo *= Matrix4D.CreateTranslation(new Vector3D(new Vector2D(), z: helmertXYH.HeightShift));
			}

			return trafo;
		}

		/// <summary>
		/// Determines whether the given <see cref="IHelmertXYH"/> is undefined.
		/// An undefined <see cref="IHelmertXYH"/> is null or has at least one of scale, rotation, shift or height shift equal to <see cref="double.NaN"/>.
		/// </summary>
		/// <param name="helmertXYH">The input <see cref="IHelmertXYH"/>.</param>
		/// <returns>True if the given <see cref="IHelmertXYH"/> is undefined, false otherwise.</returns>
		public static bool IsUndefined(this IHelmertXYH helmertXYH) {
			if (helmertXYH == null) {
				return true;
			}

			// The rotation origin is not checked, so a NaN origin still counts as defined and
			// CreateTransform would propagate NaN.
			if (double.IsNaN(helmertXYH.Scale) ||
					double.IsNaN(helmertXYH.Rotation) ||
					double.IsNaN(helmertXYH.Shift.X) ||
					double.IsNaN(helmertXYH.Shift.Y)) {
				return true;
			}

			return double.IsNaN(helmertXYH.HeightShift);
		}

		/// <summary>
		/// Determines whether the given <see cref="IHelmertXYH"/> is undefined or zero.
		/// See <see cref="IsUndefined(IHelmertXYH)"/> and <see cref="IsZero(IHelmertXYH)"/>.
		/// </summary>
		/// <param name="helmertXYH">The input <see cref="IHelmertXYH"/>.</param>
		/// <returns>True if the given <see cref="IHelmertXYH"/> is undefined or zero, false otherwise.</returns>
		public static bool IsUndefinedOrZero(this IHelmertXYH helmertXYH) {
			if (helmertXYH.IsUndefined()) {
				return true;
			}

			return helmertXYH.IsZero();
		}

		/// <summary>
		/// Determines whether the given <see cref="IHelmertXYH"/> has all members equal to <see cref="double"/>.Zero.
		/// </summary>
		/// <param name="helmertXYH">The input <see cref="IHelmertXYH"/>.</param>
		/// <returns>True if the given <see cref="IHelmertXYH"/> is zero, false otherwise.</returns>
		public static bool IsZero(this IHelmertXYH helmertXYH) {
			if (helmertXYH == null) {
				throw new ArgumentNullException(nameof(helmertXYH));
			}

			// Scale must also be near zero, so a pure identity (scale 1) is not zero.
			const double ZeroPrecision = 1e-12;
			if (!MathPrecision.AlmostZero(helmertXYH.Scale, ZeroPrecision)) {
				return false;
			}

			if (!MathPrecision.AlmostZero(helmertXYH.Rotation, ZeroPrecision)) {
				return false;
			}

			if (!MathPrecision.AlmostZero(helmertXYH.Shift.X, ZeroPrecision)) {
				return false;
			}

			if (!MathPrecision.AlmostZero(helmertXYH.Shift.Y, ZeroPrecision)) {
				return false;
			}

			if (!MathPrecision.AlmostZero(helmertXYH.HeightShift, ZeroPrecision)) {
				return false;
			}

			return true;
		}
	}
}
