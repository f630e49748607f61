using System;

using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom {
	/// <summary>
	/// Contains extension methods for the <see cref="IHelmert2D"/> interface.
	/// </summary>
	public static class Helmert2DExtensions {
		/// <summary>
		/// Creates a transformation matrix for the given <see cref="IHelmert2D"/> using the <see cref="Matrix4D"/> class.
		/// </summary>
		/// <param name="helmert2D">An <see cref="IHelmert2D"/>.</param>
		/// <returns>The resulting transformation matrix.</returns>
		public static Matrix4D CreateTransform(this IHelmert2D helmert2D) {
			if (helmert2D == null) {
				throw new ArgumentNullException(nameof(helmert2D));
			}

			if (helmert2D is IHelmertXYH helmertXYH) {
				return helmertXYH.CreateTransform();
			}

			// Reached only for plain 2D parameters; height shift is never applied, so Z stays
			// unchanged.
			var translationToOrigin = Matrix4D.CreateTranslation(new Vector3D(-helmert2D.RotationOrigin, 0));
			var rotation = Matrix4D.CreateRotationZ(helmert2D.Rotation);
			var scaling = Matrix4D.CreateScale(helmert2D.Scale, helmert2D.Scale, 1.0);
			var rotationOrigin = Matrix4D.CreateTranslation(new Vector3D(helmert2D.RotationOrigin, 0));
			var translation = Matrix4D.CreateTranslation(new Vector3D(helmert2D.Shift, 0));

			// Product order is the application order, e.g. origin (10,0), rotation 90°, scale 2
			// maps point (11,0) to (10,2) before shifting.
			return translationToOrigin * rotation * scaling * rotationOrigin * translation;
		}

		/// <summary>
		/// Creates a transformation matrix for the given <see cref="IHelmert2D"/> by considering incomplete coordinates, setting them to zero.
		/// </summary>
		/// <param name="helmert2D">The input <see cref="IHelmert2D"/>.</param>
		/// <returns>The resulting transformation matrix.</returns>
		public static Matrix4D CreateTransformNaNAware(this IHelmert2D helmert2D) {
			if (helmert2D == null) {
				throw new ArgumentNullException(nameof(helmert2D));
			}

			// XYH instances are routed to their own overload so the height shift is not dropped.
			if (helmert2D is IHelmertXYH helmertXYH) {
				return helmertXYH.CreateTransformNaNAware();
			}

			var trafo = Matrix4D.Identity;

			// first rotation origin
			{
				var rotOrigin = helmert2D.RotationOrigin;

				if (!rotOrigin.IsPartialNaN) {
					trafo *= Matrix4D.CreateTranslation(new Vector3D(-helmert2D.RotationOrigin, 0));
				}
			}

			// then rotation
			if (!double.IsNaN(helmert2D.Rotation)) {
				trafo *= Matrix4D.CreateRotationZ(helmert2D.Rotation);
			}

			// then scaling
			if (!double.IsNaN(helmert2D.Scale)) {
				trafo *= Matrix4D.CreateScale(helmert2D.Scale, helmert2D.Scale, 1.0);
			}

			// eventually translation of rotation origin
			{
				var rotOrigin = helmert2D.RotationOrigin;

				// A partly NaN origin skips both origin translations, keeping the pair balanced so
				// rotation happens about zero.
				if (rotOrigin.IsPartialNaN) {
					trafo *= Matrix4D.CreateTranslation(new Vector3D(new Vector2D(), z: 0.0));
				} else {
					trafo *= Matrix4D.CreateTranslation(new Vector3D(helmert2D.RotationOrigin, 0));
				}
			}

			// finally shift
			{
				var shift = helmert2D.Shift;

				// One NaN component drops the whole shift, not just that axis.
				if (!shift.IsPartialNaN) {
					trafo *= Matrix4D.CreateTranslation(new Vector3D(helmert2D.Shift, 0));
				}
			}

			return trafo;
		}

		/// <summary>
		/// Determines whether the given <see cref="IHelmert2D"/> is undefined.
		/// An undefined <see cref="IHelmert2D"/> is null or has at least one of scale, rotation or shift equal to <see cref="double.NaN"/>.
		/// </summary>
		/// <param name="helmert2D">The input <see cref="IHelmert2D"/>.</param>
		/// <returns>True if the given <see cref="IHelmert2D"/> is undefined, false otherwise.</returns>
		public static bool IsUndefined(this IHelmert2D helmert2D) {
			// The type test runs before the null check; a null argument fails the test and falls
			// through to return true.
			if (helmert2D is IHelmertXYH helmertXYH) {
				return helmertXYH.IsUndefined();
			}

			if (helmert2D == null) {
				return true;
			}

			// The rotation origin is not checked; only scale, rotation and shift decide.
			if (double.IsNaN(helmert2D.Scale) ||
					double.IsNaN(helmert2D.Rotation) ||
					double.IsNaN(helmert2D.Shift.X)) {
				return true;
			}

			return double.IsNaN(helmert2D.Shift.Y);
		}

		/// <summary>
		/// Determines whether the given <see cref="IHelmert2D"/> is undefined or zero.
		/// See <see cref="IsUndefined(IHelmert2D)"/> and <see cref="IsZero(IHelmert2D)"/>.
		/// </summary>
		/// <param name="helmert2D">The input <see cref="IHelmert2D"/>.</param>
		/// <returns>True if the given <see cref="IHelmert2D"/> is undefined or zero, false otherwise.</returns>
		public static bool IsUndefinedOrZero(this IHelmert2D helmert2D) {
			if (helmert2D is IHelmertXYH helmertXYH) {
				return helmertXYH.IsUndefinedOrZero();
			}

			// For a null argument IsUndefined returns true first, so IsZero, which throws on null,
			// is never reached.
			if (helmert2D.IsUndefined()) {
				return true;
			}

			return helmert2D.IsZero();
		}

		/// <summary>
		/// Determines whether the given <see cref="IHelmert2D"/> has all members equal to <see cref="double"/>.Zero.
		/// </summary>
		/// <param name="helmert2D">The input <see cref="IHelmert2D"/>.</param>
		/// <returns>True if the given <see cref="IHelmert2D"/> is zero, false otherwise.</returns>
		public static bool IsZero(this IHelmert2D helmert2D) {
			// Unlike IsUndefined, null throws here, so callers should use IsUndefinedOrZero when
			// null is possible.
			if (helmert2D == null) {
				throw new ArgumentNullException(nameof(helmert2D));
			}

			if (helmert2D is IHelmertXYH helmertXYH) {
				return helmertXYH.IsZero();
			}

			// Same tolerance as the XYH variant; a scale of 1 is not zero.
			const double ZeroPrecision = 1e-12;
			if (!MathPrecision.AlmostZero(helmert2D.Scale, ZeroPrecision)) {
				return false;
			}

			if (!MathPrecision.AlmostZero(helmert2D.Rotation, ZeroPrecision)) {
				return false;
			}

			if (!MathPrecision.AlmostZero(helmert2D.Shift.X, ZeroPrecision)) {
				return false;
			}

			if (!MathPrecision.AlmostZero(helmert2D.Shift.Y, ZeroPrecision)) {
				return false;
			}

			return true;
		}
	}
}
