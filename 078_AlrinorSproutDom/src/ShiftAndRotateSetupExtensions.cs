namespace Alrinor.Sprout.Dom
{
  using System;

  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Math;

  /// <summary>
  /// Automatically generated extensions for interface IShiftAndRotateSetup.
  /// </summary>
  public static class ShiftAndRotateSetupExtensions
  {
    /// <summary>
    /// Determines whether the setup has a rotation that is defined and different from zero.
    /// </summary>
    /// <param name="shiftAndRotateSetup">The setup to investigate.</param>
    /// <returns>
    /// <c>true</c> if the setup has a rotation; otherwise <c>false</c>.
    /// </returns>
    public static bool HasRotation(this IShiftAndRotateSetup shiftAndRotateSetup)
    {
      // NaN is checked first because a NaN rotation counts as "not defined", not as a rotation;
      // rotations within 1e-12 of zero also count as none.
      return shiftAndRotateSetup != null && !double.IsNaN(shiftAndRotateSetup.Rotation) && !MathPrecision.AlmostZero(shiftAndRotateSetup.Rotation, 1e-12);
    }

    /// <summary>
    /// Determines whether the setup has a local grid coordinate system.
    /// </summary>
    /// <param name="shiftAndRotateSetup">The setup to investigate.</param>
    /// <returns>
    /// <c>true</c> if the setup has a local grid coordinate system; otherwise <c>false</c>.
    /// </returns>
    public static bool IsLocalGrid(this IShiftAndRotateSetup shiftAndRotateSetup)
    {
      if (shiftAndRotateSetup == null)
      {
        throw new ArgumentNullException(nameof(shiftAndRotateSetup));
      }

      var shift = shiftAndRotateSetup.Shift;
      // Without a shift the answer depends only on the rotation origin, so a setup with neither
      // shift nor origin is not a local grid.
      if (shift == null)
      {
        return shiftAndRotateSetup.IsRotationOriginLocalGrid();
      }

      if (!shift.IsLocalGrid())
      {
        return false;
      }

      // With a local grid shift, an origin, when present, must also be local grid; a missing
      // origin does not make the result false.
      if (shiftAndRotateSetup.RotationOrigin != null)
      {
        return shiftAndRotateSetup.IsRotationOriginLocalGrid();
      }

      return true;
    }

    /// <summary>
    /// Determines whether the rotation origin has a local grid coordinate system.
    /// </summary>
    /// <param name="shiftAndRotateSetup">The setup to investigate.</param>
    /// <returns>
    /// <c>true</c> if the rotation origin has a local grid coordinate system; otherwise <c>false</c>.
    /// </returns>
    public static bool IsRotationOriginLocalGrid(this IShiftAndRotateSetup shiftAndRotateSetup)
    {
      if (shiftAndRotateSetup == null)
      {
        throw new ArgumentNullException(nameof(shiftAndRotateSetup));
      }

      // Both a missing origin and an origin without a position make the result false.
      var position = shiftAndRotateSetup.RotationOrigin?.Position();
      return position != null && position.IsLocalGrid();
    }

    /// <summary>
    /// Determines whether the difference in shift has a local grid coordinate system.
    /// </summary>
    /// <param name="shiftAndRotateSetup">The setup to evaluate.</param>
    /// <returns>
    /// <c>true</c> if the shift has a local grid coordinate system; otherwise <c>false</c>.
    /// </returns>
    public static bool IsShiftLocalGrid(this IShiftAndRotateSetup shiftAndRotateSetup)
    {
      if (shiftAndRotateSetup == null)
      {
        throw new ArgumentNullException(nameof(shiftAndRotateSetup));
      }

      var shift = shiftAndRotateSetup.Shift;
      return shift != null && shift.IsLocalGrid();
    }

    /// <summary>
    /// Determines whether the setup is undefined.
    /// </summary>
    /// <param name="shiftAndRotateSetup">The setup to investigate.</param>
    /// <returns>
    /// <c>true</c> if the setup is not defined; otherwise <c>false</c>.
    /// </returns>
    public static bool IsUndefined(this IShiftAndRotateSetup shiftAndRotateSetup)
    {
      // && binds tighter than ||, so this reads: null, or (rotation NaN and shift missing or
      // undefined). The scale is not considered, so a setup with only a scale still counts as
      // undefined.
      return shiftAndRotateSetup == null || double.IsNaN(shiftAndRotateSetup.Rotation) && (shiftAndRotateSetup.Shift == null || shiftAndRotateSetup.Shift.IsUndefined());
    }

    /// <summary>
    /// Determines whether the setup is undefined or zero.
    /// </summary>
    /// <param name="shiftAndRotateSetup">The setup to investigate.</param>
    /// <returns>
    /// <c>true</c> if the setup is undefined, or zero; otherwise <c>false</c>.
    /// </returns>
    public static bool IsUndefinedOrZero(this IShiftAndRotateSetup shiftAndRotateSetup)
    {
      // Each part counts as neutral when it is undefined or has no effect: rotation NaN or near 0,
      // shift null, undefined or zero, and scale NaN, near 0 or near 1. A scale of 0 is treated
      // like a scale of 1, so both count as no scaling.
      return shiftAndRotateSetup == null || (double.IsNaN(shiftAndRotateSetup.Rotation) || MathPrecision.AlmostZero(shiftAndRotateSetup.Rotation, 1e-12)) && (shiftAndRotateSetup.Shift == null || shiftAndRotateSetup.Shift.IsUndefined() || shiftAndRotateSetup.Shift.IsZero()) && (double.IsNaN(shiftAndRotateSetup.Scale) || MathPrecision.AlmostZero(shiftAndRotateSetup.Scale, 1e-12) || MathPrecision.AlmostEqual(shiftAndRotateSetup.Scale, 1.0, 1e-12));
    }

    /// <summary>
    /// Determines whether the setup is undefined or zero.
    /// </summary>
    /// <param name="shiftAndRotateSetup">The setup to investigate.</param>
    /// <param name="epsilonShift">The error that is acceptable for the shift.</param>
    /// <param name="epsilonRotation">The error that is acceptable for the rotation.</param>
    /// <param name="epsilonScale">The error that is acceptable for the scale.</param>
    /// <returns>
    /// <c>true</c> if the setup is undefined, or zero; otherwise <c>false</c>.
    /// </returns>
    public static bool IsUndefinedOrAlmostZero(this IShiftAndRotateSetup shiftAndRotateSetup, double epsilonShift, double epsilonRotation, double epsilonScale)
    {
      // Same rule as IsUndefinedOrZero, with caller-chosen tolerances in place of the fixed 1e-12
      // and an approximate test on the shift.
      return shiftAndRotateSetup == null || (double.IsNaN(shiftAndRotateSetup.Rotation) || MathPrecision.AlmostZero(shiftAndRotateSetup.Rotation, epsilonRotation)) && (shiftAndRotateSetup.Shift == null || shiftAndRotateSetup.Shift.IsUndefined() || shiftAndRotateSetup.Shift.IsAlmostZero(epsilonShift)) && (double.IsNaN(shiftAndRotateSetup.Scale) || MathPrecision.AlmostZero(shiftAndRotateSetup.Scale, epsilonScale) || MathPrecision.AlmostEqual(shiftAndRotateSetup.Scale, 1.0, epsilonScale));
    }

    /// <summary>
    /// Determines whether the setup uses the standard WGS84 cartesian coordinate system.
    /// </summary>
    /// <param name="shiftAndRotateSetup">The setup to investigate.</param>
    /// <returns>
    /// <c>true</c> if the setup uses the standard WGS84 cartesian coordinate system; otherwise <c>false</c>.
    /// </returns>
    public static bool IsWGS84Cartesian(this IShiftAndRotateSetup shiftAndRotateSetup)
    {
      if (shiftAndRotateSetup == null)
      {
        throw new ArgumentNullException(nameof(shiftAndRotateSetup));
      }

      var shift = shiftAndRotateSetup.Shift;
      // Only the shift is checked; the rotation origin may be in any system.
      return shift != null && shift.IsWGS84Cartesian();
    }

    /// <summary>
    /// Determines whether the setup is zero.
    /// </summary>
    /// <param name="shiftAndRotateSetup">The setup to investigate.</param>
    /// <returns>
    /// <c>true</c> if the setup is zero.; otherwise <c>false</c>.
    /// </returns>
    /// <remarks>
    /// The method determines if the shift is zero, and if the rotation is zero. It does not attempt to evaluate the shift origin.
    /// </remarks>
    public static bool IsZero(this IShiftAndRotateSetup shiftAndRotateSetup)
    {
      if (shiftAndRotateSetup == null)
      {
        throw new ArgumentNullException(nameof(shiftAndRotateSetup));
      }

      // Unlike IsUndefinedOrZero, a NaN rotation is not accepted here, and the scale is never
      // looked at, so a setup with zero shift and rotation but any scale reports zero.
      return MathPrecision.AlmostZero(shiftAndRotateSetup.Rotation, 1e-12) && (shiftAndRotateSetup.Shift == null || shiftAndRotateSetup.Shift.IsZero());
    }

    /// <summary>
    /// Changes the sign on the setup.
    /// </summary>
    /// <param name="shiftAndRotateSetup">The setup to modify.</param>
    /// <returns>Returns the modified setup.</returns>
    public static ShiftAndRotateSetup Negate(this IShiftAndRotateSetup shiftAndRotateSetup)
    {
      if (shiftAndRotateSetup == null)
      {
        throw new ArgumentNullException(nameof(shiftAndRotateSetup));
      }

      // A new setup is built, so the input is not modified.
      var result = new ShiftAndRotateSetup();
      // Negating the angle around the same origin undoes the rotation. Scale is not copied, so the
      // result keeps whatever default the new setup has.
      result.Rotation = -shiftAndRotateSetup.Rotation;
      result.RotationOrigin = shiftAndRotateSetup.RotationOrigin;
      // A missing shift stays missing in the result, as in the query methods.
      result.Shift = shiftAndRotateSetup.Shift?.Negate();

      return result;
    }
  }
}
