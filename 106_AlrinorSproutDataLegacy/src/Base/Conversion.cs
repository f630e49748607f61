using System;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Data.Legacy.Base
{
  /// <summary>
  /// The conversion class will be used by the other classes
  /// of the same data-library in order to make conversion through
  /// Data-Access-Objects.
  /// </summary>
  internal abstract class Conversion
  {
    #region static
    /// <summary>
    /// Converts a given helmert2d tranform, that assumes parallel coordinates axis, 
    /// to a sequential representation by transforming its rotation origin and inverting its rotation angle.
    /// </summary>
    /// <param name="helmert2D">The helmertTransformation that operates on parallel coordinates to convert. 
    /// The helmertTransformation is not changed, a copy is created. May be even null</param>
    /// <param name="approx1D">The approximation which will be transformed or reset, copied, depending on
    /// the helmertTransformation convention. May be even null (returns null in case the approx 
    /// is null - overrules helmert)</param>
    /// <returns>The converted approximation, or null (approx is null),
    /// the equal transformed, sequential approximation if the helmert transformation has origin set to null vector
    /// or the converted approximation with sequential representations,
    /// but with transformed rotation origin and inverted rotation angle. 
    /// Examples of a given and a transformed (sequential) helmert2d and its approximation: 
    /// [Co1]: helmertTransformation = {1.02, 127.3°, (13, 15)}, rotOrigin = (1, 2), approx = {(1,2), 3x1.4y)}
    /// [Co2]: helmertTransformation = {0.98, -2.564°, (13,15)}, rotOrigin = (1, 0), approx = {(1,2), 3x1.4y)}
    /// [Co3]: helmertTransformation = {2, 65°, (1, 2)}, rotOrigin = (0, 0), approx = {(1,2), 3x1.4y)}
    /// </returns>
    internal static Approx1D FromParallelToSequential(Helmert2D helmert2D, Approx1D approx1D)
    {
      // Null in either argument ends the conversion, so a missing approximation wins over a
      // present transformation and a missing transformation gives null even for a valid
      // approximation.
      if (helmert2D == null || approx1D == null)
      {
        return null;
      }

      Approx1D seqApprox = new Approx1D(approx1D);

      // NaN parameters count as unset and fall back to the identity values (scale 1, rotation 0),
      // so a partly filled transformation still converts.
      double scale = double.IsNaN(helmert2D.Scale) ? 1.0 : helmert2D.Scale;
      double rot = double.IsNaN(helmert2D.Rotation) ? 0.0 : helmert2D.Rotation;
      double c = scale * System.Math.Cos(rot);
      double s = scale * System.Math.Sin(rot);

      Vector2D rotOrigin = helmert2D.RotationOrigin.IsNaN ? Vector2D.Zero
        : helmert2D.RotationOrigin;
      Vector2D barycentre = approx1D.Barycentre.IsNaN ? Vector2D.Zero
        : approx1D.Barycentre;

      // This is scale squared, because cos² + sin² = 1. Dividing by it undoes the scale on the
      // line coefficients, e.g. scale 2 and rotation 0 give c = 2 and s = 0, so A becomes 2A / 4 =
      // A / 2. A scale of zero makes this zero and the coefficients NaN or infinite.
      double scSqSiSq = c * c + s * s;

      // The coefficients (A, B) are multiplied by the transposed rotation matrix. Since the matrix
      // is orthogonal up to scale, this maps the line normal along with the transformed points.
      seqApprox.A = (c * approx1D.A - s * approx1D.B) / scSqSiSq;
      seqApprox.B = (s * approx1D.A + c * approx1D.B) / scSqSiSq;

      Vector2D shift = helmert2D.Shift.IsNaN ? Vector2D.Zero : helmert2D.Shift;
      double shiftX = shift.X;
      double shiftY = shift.Y;

      // The rows of the rotation matrix are (c, -s) and (s, c). The barycentre below is moved by
      // shift + R·(b − origin) + origin, so the rotation acts about the rotation origin and not
      // about (0,0).
      double a11 = + c;
      double a12 = - s;
      double a21 = + s;
      double a22 = + c;

      seqApprox.Barycentre = new Vector2D
        (shiftX + a11 * (barycentre.X - rotOrigin.X) + a12 * (barycentre.Y - rotOrigin.Y) + rotOrigin.X,
         shiftY + a21 * (barycentre.X - rotOrigin.X) + a22 * (barycentre.Y - rotOrigin.Y) + rotOrigin.Y);

      return seqApprox;
    }

    /// <summary>
    /// Converts a given helmert2d tranform, that assumes sequential coordinates axis, 
    /// to a parallel representation by taking the negative rotation angle and by transforming its rotation origin.
    /// </summary>
    /// <param name="helmert2D">The given helmert transformation that operates on sequential transformed coordinates.
    /// The helmertTransformation is not changed, a copy is created. May be even null</param>
    /// <param name="approx1D">The approximation which will be transformed or reset, copied, depending on
    /// the helmertTransformation convention. May be even null (returns null in case the approx 
    /// is null - overrules helmert)</param>
    /// <returns>The converted approximation, or null (approx is null),
    /// the equal transformed, parallel approximation if the helmert transformation
    /// has no rotation origin set,
    /// or the converted approximation with parallel representations,
    /// but with transformed rotation origin and inverted rotation angle. 
    /// Expamles of a given and a transformed helmert2d and its approximation:
    /// [Co1]: helmertTransformation = {1.02, 127.3°, (13, 15)}, rotOrigin = (0.3, 1.2), approx = {(1,2), 3x1.4y)}
    /// [Co2]: helmertTransformation = {0.98, -2.564°, (13,15)}, rotOrigin = (0.3, 1.2), approx = {(1,2), 3x1.4y)}
    /// [Co3]: helmertTransformation = {2, 65°, (1, 2)}, rotOrigin = (0, 0), approx = {(1,2), 3x1.4y)}
    /// </returns>
    internal static Approx1D FromSequentialToParallel(Helmert2D helmert2D, Approx1D approx1D)
    {
      if (helmert2D == null || approx1D == null)
      {
        return null;
      }

      // The result is a copy, so the approximation passed in keeps its values.
      Approx1D paraApprox = new Approx1D(approx1D);

      double scale = double.IsNaN(helmert2D.Scale) ? 1.0 : helmert2D.Scale;
      double rot = double.IsNaN(helmert2D.Rotation) ? 0.0 : helmert2D.Rotation;

      // these scale rotation transforms are used for the approximation themself, not for the 
      // helmert
      double c = scale * System.Math.Cos(rot);
      double s = scale * System.Math.Sin(rot);

      // Unlike FromParallelToSequential, the coefficients here are not divided by scale squared,
      // so a scale other than 1 also scales A and B.
      paraApprox.A = c * approx1D.A + s * approx1D.B;
      paraApprox.B = -s * approx1D.A + c * approx1D.B;
      // C is carried over unchanged. Only the orientation of the line and its barycentre change.
      paraApprox.C = approx1D.C;

      // Scale squared again (cos² + sin² = 1). It normalises the barycentre below. Shift, rotation
      // origin and barycentre are read without a NaN fallback, so a NaN there makes the result
      // NaN.
      double scSqSiSq = c * c + s * s;

      double origX = (c * (-helmert2D.Shift.X - helmert2D.RotationOrigin.X + approx1D.Barycentre.X + c * helmert2D.RotationOrigin.X)
                      + s * (-helmert2D.Shift.Y - helmert2D.RotationOrigin.Y + approx1D.Barycentre.Y + s * helmert2D.RotationOrigin.X))
                      / scSqSiSq;

      double origY = (-s * (-helmert2D.Shift.X - helmert2D.RotationOrigin.X + approx1D.Barycentre.X - s * helmert2D.RotationOrigin.Y)
                      + c * (-helmert2D.Shift.Y - helmert2D.RotationOrigin.Y + approx1D.Barycentre.Y + c * helmert2D.RotationOrigin.Y))
                      / scSqSiSq;

      paraApprox.Barycentre = new Vector2D (origX, origY);

      return paraApprox;
    }
    #endregion
    #region static
    /// <summary>
    /// Removes the barycentre of a given approximation by calculating a new approximation
    /// by using the original approximation and its barycentre translation.
    /// </summary>
    /// <param name="approx1D">The approximated with barycentre set != null and != Vector2D.Zero.
    /// The approx1D is not changed, a copy is created. May be even null</param>
    /// <returns>Null if the approx is null, or a new created approximation 
    /// with barycentre equal (0,0), but with the same points representation as the given approx</returns>
    internal static Approx1D RemoveBarycentre(Approx1D approx1D)
    {
      // With no barycentre (zero or NaN) there is nothing to fold into C, and the same instance is
      // returned rather than a copy. Callers must not assume they got a new object.
      if (approx1D == null || approx1D.Barycentre == Vector2D.Zero || approx1D.Barycentre.IsNaN)
      {
        return approx1D;
      }

      Approx1D approxCopy = new Approx1D(approx1D);

      // The line A·(x − bx) + B·(y − by) + C = 0 is rewritten about the origin, so C absorbs the
      // barycentre. Example: A = 3, B = 1.4, barycentre (1, 2), C = 0 gives C = 0 − 3 − 2.8 =
      // −5.8.
      approxCopy.C = approx1D.C
                                - (approx1D.A * approx1D.Barycentre.X)
                                - (approx1D.B * approx1D.Barycentre.Y);

      // The barycentre is zeroed only after C has been taken from the original, so the copy is
      // never read half updated.
      approxCopy.Barycentre = Vector2D.Zero;

      return approxCopy;
    }

    /// <summary>
    /// Removes the rotation origin of a helmert transformation by moving by
    /// changing the transformation shift as well as skipping/removing the rotation
    /// origin property/variable. 
    /// Explanation: if not skipped, the transformation executor will use as default value (0,0)
    /// </summary>
    /// <param name="helmert2D">The helmert transformation where the rotation origin will checked.
    /// The helmertTransformation is not changed, a copy is created. May be even null</param>
    /// <returns>null if the initial helmert transformation was null, the original helmert tranformation
    /// if the rotation origin was null (-> no change), or a new helmert transformation with 
    /// the consistently transformed rotation origin as well as the new transformed shift.</returns>
    internal static Helmert2D RemoveRotationOrigin(Helmert2D helmert2D)
    {
      if (helmert2D == null)
      {
        return null;
      }

      // A zero or NaN rotation origin already means rotation about (0,0), so the original instance
      // is returned unchanged.
      if (helmert2D.RotationOrigin != Vector2D.Zero && !helmert2D.RotationOrigin.IsNaN)
      {
        Helmert2D helmert2dCopy = new Helmert2D(helmert2D);

        double scale = double.IsNaN(helmert2D.Scale) ? 1.0 : helmert2D.Scale;
        double rotation = double.IsNaN(helmert2D.Rotation) ? 0.0 : helmert2D.Rotation;

        double shiftX = double.IsNaN(helmert2D.Shift.X) ? 0.0 : helmert2D.Shift.X;
        double shiftY = double.IsNaN(helmert2D.Shift.Y) ? 0.0 : helmert2D.Shift.Y;

        double c = scale * System.Math.Cos(rotation);
        double s = scale * System.Math.Sin(rotation);

        // The rotation about the origin o is folded into the shift: shift' = shift + o − R·o, with
        // R rows (c, -s) and (s, c). Example: scale 1, rotation 90° (c = 0, s = 1), origin (1, 2)
        // and shift (0, 0) give shift' = (1 + 2, 2 − 1) = (3, 1).
        double newShiftX = shiftX
                           + (1 - c) * helmert2D.RotationOrigin.X
                           + s * helmert2D.RotationOrigin.Y;

        double newShiftY = shiftY
                           + (1 - c) * helmert2D.RotationOrigin.Y
                           - s * helmert2D.RotationOrigin.X;

        // The origin is reset together with the shift. Keeping the old origin with the new shift
        // would apply the origin twice.
        helmert2dCopy.RotationOrigin = Vector2D.Zero;
        helmert2dCopy.Shift = new Vector2D(newShiftX, newShiftY);

        return helmert2dCopy;
      }
      else
      {
        return helmert2D;
      }
    }

    /// <summary>
    /// Removes the rotation origin of a helmert transformation by moving by
    /// changing the transformation shift (skipping/removing the rotation
    /// origin property/variable). Explanation: if not skipped, the transformation executor 
    /// will use as default value (0,0)
    /// </summary>
    /// <param name="helmert3D">The helmert transformation where the rotation origin will checked. 
    /// The helmertTransformation is not changed, a copy is created. May be even null</param>
    /// <returns>null if the initial helmert transformation was null, the original helmert tranformation
    /// if the rotation origin was null (-> no change), or a new helmert transformation with 
    /// the consistently transformed rotation origin as well as the new transformed shift.</returns>
    internal static Helmert3D RemoveRotationOrigin(Helmert3D helmert3D)
    {
      if (helmert3D == null)
      {
        return null;
      }

      if (helmert3D.RotationOrigin != Vector3D.Zero && !helmert3D.RotationOrigin.IsNaN)
      {
        Helmert3D helmert3dCopy = new Helmert3D(helmert3D);

        // NaN angles, shifts, origin components and scale fall back to 0 or 1, so one unset
        // component does not turn the whole new shift into NaN.
        double xAngle = double.IsNaN(helmert3D.Rotation.X) ? 0.0 : helmert3D.Rotation.X;
        double yAngle = double.IsNaN(helmert3D.Rotation.Y) ? 0.0 : helmert3D.Rotation.Y;
        double zAngle = double.IsNaN(helmert3D.Rotation.Z) ? 0.0 : helmert3D.Rotation.Z;

        double shiftX = double.IsNaN(helmert3D.Shift.X) ? 0.0 : helmert3D.Shift.X;
        double shiftY = double.IsNaN(helmert3D.Shift.Y) ? 0.0 : helmert3D.Shift.Y;
        double shiftZ = double.IsNaN(helmert3D.Shift.Z) ? 0.0 : helmert3D.Shift.Z;

        double rotOrigX = double.IsNaN(helmert3D.RotationOrigin.X) ? 0.0 : helmert3D.RotationOrigin.X;
        double rotOrigY = double.IsNaN(helmert3D.RotationOrigin.Y) ? 0.0 : helmert3D.RotationOrigin.Y;
        double rotOrigZ = double.IsNaN(helmert3D.RotationOrigin.Z) ? 0.0 : helmert3D.RotationOrigin.Z;

        double scale = double.IsNaN(helmert3D.Scale) ? 1.0 : helmert3D.Scale;

        // This is the rotation matrix built from the three axis angles. The shift formula below
        // depends on this exact element layout, so it must change together with the matrix.
        double m11 = System.Math.Cos(yAngle) * System.Math.Cos(zAngle);
        double m12 = System.Math.Cos(xAngle) * System.Math.Sin(zAngle) + 
          System.Math.Sin(xAngle) * System.Math.Sin(yAngle) * System.Math.Cos(zAngle);
        double m13 = System.Math.Sin(xAngle) * System.Math.Sin(zAngle) - 
          System.Math.Cos(xAngle) * System.Math.Sin(yAngle) * System.Math.Cos(zAngle);
        double m21 = - System.Math.Cos(yAngle) * System.Math.Sin(zAngle);
        double m22 = System.Math.Cos(xAngle) * System.Math.Cos(zAngle) - 
          System.Math.Sin(xAngle) * System.Math.Sin(yAngle) * System.Math.Sin(zAngle);
        double m23 = System.Math.Sin(xAngle) * System.Math.Cos(zAngle) +
          System.Math.Cos(xAngle) * System.Math.Sin(yAngle) * System.Math.Sin(zAngle);
        double m31 = System.Math.Sin(yAngle);
        double m32 = - System.Math.Sin(xAngle) * System.Math.Cos(yAngle);
        double m33 = System.Math.Cos(xAngle) * System.Math.Cos(yAngle);

        // As in 2D, shift' = shift + o − scale·M·o moves the rotation about o into a pure shift
        // about (0,0).
        double newShiftX = shiftX + rotOrigX - scale *
          (m11 * rotOrigX + m12 * rotOrigY + m13 * rotOrigZ);

        double newShiftY = shiftY + rotOrigY - scale * (m21 * rotOrigX 
          + m22 * rotOrigY + m23 * rotOrigZ);

        double newShiftZ = shiftZ + rotOrigZ - scale * (m31 * rotOrigX 
          + m32 * rotOrigY + m33 * rotOrigZ);

        helmert3dCopy.Shift = new Vector3D(newShiftX, newShiftY, newShiftZ);
        // Both fields are set on the copy, so the transformation passed in keeps its origin and
        // shift.
        helmert3dCopy.RotationOrigin = Vector3D.Zero;

        return helmert3dCopy;
      }
      else
      {
        return helmert3D;
      }
    }
    #endregion
    #region static
    /// <summary>
    /// Tryies to parse provided value as date time and returns it in the
    /// <paramref name="fieldValue"/>. The field position and length will be determined 
    /// using the string length.
    /// </summary>
    /// <param name="value">The value instance.</param>
    /// <param name="fieldValue">Required output field value.</param>
    internal static bool TryGetFieldDateTimeValue(string value, out DateTime fieldValue)
    {
      // The whole string is one field. A null value throws here on Length before any check is
      // made.
      return TryGetFieldDateTimeValue(value, 0, value.Length, out fieldValue);
    }

    /// <summary>
    /// Tryies to parse provided value as date time and returns it in the
    /// <paramref name="fieldValue"/>.
    /// </summary>
    /// <param name="value">The value instance.</param>
    /// <param name="position">The fied position index.</param>
    /// <param name="length">The field length.</param>
    /// <param name="fieldValue">Required output field value.</param>
    internal static bool TryGetFieldDateTimeValue(
        string value, int position, int length, out DateTime fieldValue)
    {
      // MinValue stays only when the field cannot be extracted. Once TryParse runs, it overwrites
      // the value on failure as well.
      fieldValue = DateTime.MinValue;

      string fieldStr;

      if (!TryGetFieldValue(value, position, length, out fieldStr))
      {
        return false;
      }

      // No culture is given, so dates are read with the current culture and the same text may
      // parse differently on another machine.
      return DateTime.TryParse(
          fieldStr,
          out fieldValue);
    }

    /// <summary>
    /// Tryies to parse provided value as double and returns it in the 
    /// <paramref name="fieldValue"/>. The field position and length will be determined 
    /// using the string length.
    /// </summary>
    /// <param name="value">The value instance.</param>
    /// <param name="fieldValue">Required output field value.</param>
    internal static bool TryGetFieldDoubleValue(string value, out double fieldValue)
    {
      return TryGetFieldDoubleValue(value, 0, value.Length, out fieldValue);
    }

    /// <summary>
    /// Tryies to parse provided value as double and returns it in the 
    /// <paramref name="fieldValue"/>.
    /// </summary>
    /// <param name="value">The value instance.</param>
    /// <param name="position">The fied position index.</param>
    /// <param name="length">The field length.</param>
    /// <param name="fieldValue">Required output field value.</param>
    internal static bool TryGetFieldDoubleValue(
        string value, int position, int length, out double fieldValue)
    {
      // NaN stays only when extraction fails. A failed TryParse sets the value to 0.
      fieldValue = double.NaN;

      string fieldStr;

      if (!TryGetFieldValue(value, position, length, out fieldStr))
      {
        return false;
      }

      // Invariant culture fixes '.' as the decimal separator. NumberStyles.Any also accepts
      // thousands separators, a currency symbol, exponents and parentheses.
      return double.TryParse(
          fieldStr,
          System.Globalization.NumberStyles.Any,
          System.Globalization.CultureInfo.InvariantCulture,
          out fieldValue);
    }

    /// <summary>
    /// Tryies to parse provided value as an enum type and returns it in the
    /// <paramref name="fieldValue"/>. The field position and length will be determined 
    /// using the string length.
    /// </summary>
    /// <param name="value">The value instance.</param>
    /// <param name="fieldValue">Required output field value.</param>
    internal static bool TryGetFieldEnumValue<T>(string value, out T fieldValue)
      where T : struct, IConvertible
    {
      return TryGetFieldEnumValue<T>(value, 0, value.Length, out fieldValue);
    }

    /// <summary>
    /// Tryies to parse provided value as an enum type and returns it in the
    /// <paramref name="fieldValue"/>.
    /// </summary>
    /// <param name="value">The value instance.</param>
    /// <param name="position">The fied position index.</param>
    /// <param name="length">The field length.</param>
    /// <param name="fieldValue">Required output field value.</param>
    internal static bool TryGetFieldEnumValue<T>(
        string value, int position, int length, out T fieldValue) where T : struct, IConvertible
    {
      fieldValue = default(T);

      string fieldStr;

      if (!TryGetFieldValue(value, position, length, out fieldStr))
      {
        return false;
      }

      return TryParseEnumValue(fieldStr, out fieldValue);
    }

    /// <summary>
    /// Tryies to parse provided value as an integer and returns it in the
    /// <paramref name="fieldValue"/>. The field position and length will be determined 
    /// using the string length.
    /// </summary>
    /// <param name="value">The value instance.</param>
    /// <param name="fieldValue">Required output field value.</param>
    internal static bool TryGetFieldIntValue(string value, out int fieldValue)
    {
      return TryGetFieldIntValue(value, 0, value.Length, out fieldValue);
    }

    /// <summary>
    /// Tryies to parse provided value as an integer and returns it in the 
    /// <paramref name="fieldValue"/>.
    /// </summary>
    /// <param name="value">The value instance.</param>
    /// <param name="position">The fied position index.</param>
    /// <param name="length">The field length.</param>
    /// <param name="fieldValue">Required output field value.</param>
    internal static bool TryGetFieldIntValue(
        string value, int position, int length, out int fieldValue)
    {
      // int.MinValue marks a failed extraction only. A failed parse leaves 0.
      fieldValue = int.MinValue;

      string fieldStr;

      if (!TryGetFieldValue(value, position, length, out fieldStr))
      {
        return false;
      }

      return int.TryParse(
          fieldStr,
          System.Globalization.NumberStyles.Integer,
          System.Globalization.CultureInfo.InvariantCulture,
          out fieldValue);
    }

    /// <summary>
    /// Tryies to get the string field value by trimming input substring of the
    /// <paramref name="value"/>. 'position' and 'length' parameters are not validated,
    /// so it could be an ArgumentOutOfRangeException here.
    /// </summary>
    /// <param name="value">The input string instance.</param>
    /// <param name="position">The fied position index.</param>
    /// <param name="length">The field length.</param>
    /// <param name="fieldValue">The required field value.</param>
    /// <returns>True if the field has any value.</returns>
    internal static bool TryGetFieldValue(string value, int position, int length, out string fieldValue)
    {
      fieldValue = string.Empty;

      // Null or empty input reports no field instead of throwing.
      if (string.IsNullOrEmpty(value))
      {
        return false;
      }

      if (position < 0)
      {
        return false;
      }

      // A field that runs past the end of the string counts as absent rather than being cut short.
      // A negative length passes this check and throws in Substring.
      if (position + length > value.Length)
      {
        return false;
      }

      // The surrounding padding of the fixed-width field is removed. A field of only blanks then
      // gives false.
      fieldValue = value.Substring(position, length).Trim();

      return !string.IsNullOrEmpty(fieldValue);
    }

    /// <summary>
    /// Tryies to parse input value as an enumeration value of the type.
    /// </summary>
    /// <typeparam name="T">The type of enumeration.</typeparam>
    /// <param name="value">The string value instance.</param>
    /// <param name="enumValue">Required output enumeration value.</param>
    internal static bool TryParseEnumValue<T>(string value, out T enumValue)
      where T : struct, IConvertible
    {
      enumValue = default(T);

      Type enumType = typeof(T);

      // The constraint allows any struct, so the type is checked at run time and non-enum types
      // give false instead of throwing in Enum.TryParse.
      if (!enumType.IsEnum)
      {
        return false;
      }

      // Matching ignores case. Enum.TryParse also accepts numeric text such as "42", and IsDefined
      // rejects numbers without a named member. Combined flag values are rejected as well.
      return Enum.TryParse<T>(value, true, out enumValue)
          && Enum.IsDefined(enumType, enumValue);
    }
    #endregion
  }
}
