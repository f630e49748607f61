using System;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Dom
{
  /// <summary>
  /// Provides an immutable implementation of <see cref="ITiltInfo"/> holding information about the tilt of a point.
  /// </summary>
  /// <remarks>
  /// This particular type of tilt information applies to a horizontal instrument which is deviated from the horizontal,
  /// while still pointing in the same direction. A point from an instrument in this situation is therefor not at the level
  /// the horizontal instrument though neither does the horizontal angle change. Leveling assumes that is a zero tilt, but the
  /// point should then be just adjusted to the level surface.
  /// </remarks>
  [Serializable]
  [StructLayout(LayoutKind.Sequential)]
  public struct TiltInfo : IEquatable <TiltInfo>
  {
    /// <summary>
    /// Initializes the shared <see cref="NaN"/> instance where each member variable is set to <c>double.NaN</c>.
    /// </summary>
    static TiltInfo()
    {
      // Every field must be set explicitly here; a field added to the struct later would otherwise
      // stay at 0 instead of NaN in the shared instance.
      nanInstance = new TiltInfo ();
      nanInstance.Heading = double.NaN;
      nanInstance.HeadingStandardDeviation = double.NaN;
      nanInstance.Tilt = double.NaN;
      nanInstance.TiltStandardDeviation = double.NaN;
      nanInstance.TiltDirection = double.NaN;
      nanInstance.TiltDirectionStandardDeviation = double.NaN;
    }

    /// <summary>
    /// Initializes a new instance of the <c>TiltInfo</c> struct where each member variable is set to the value
    /// of the corresponding variable from <paramref name="other"/>.
    /// </summary>
    /// <param name="other">The other <c>TiltInfo</c> instance to copy the property values from.</param>
    public TiltInfo(TiltInfo other)
    {
      // A struct constructor must assign every field before returning, so each new field needs a
      // line here or the code will not compile.
      Heading = other.Heading;
      HeadingStandardDeviation = other.HeadingStandardDeviation;
      Tilt = other.Tilt;
      TiltStandardDeviation = other.TiltStandardDeviation;
      TiltDirection = other.TiltDirection;
      TiltDirectionStandardDeviation = other.TiltDirectionStandardDeviation;
    }

    /// <summary>
    /// The default tilt info with all the values being NOT a NUMBER, double.NaN.
    /// </summary>
    public static TiltInfo NaN
    {
      // The struct is returned by value, so callers get a copy and can change its public fields
      // without affecting the shared instance.
      get { return nanInstance; }
    }

    /// <summary>
    /// The horizontal angle of the pole tip w.r.t. an horizontal reference axis (for example global grid north).
    /// </summary>
    /// <remarks>
    /// The value of this property is in radians. Standard constraints apply.
    /// </remarks>
    public double Heading;

    /// <summary>
    /// The horizontal angle standard deviation of the pole tip w.r.t. an horizontal reference axis (for example global grid north).
    /// </summary>
    /// <remarks>
    /// The value of this property is in radians. Standard constraints apply.
    /// </remarks>
    public double HeadingStandardDeviation;

    /// <summary>
    /// The vertical angle of the pole tip &quot;against&quot; gravity, or (by definition) the local level surface,
    /// independent on the vertical angle of the actual observations.
    /// </summary>
    /// <remarks>
    /// The value of this property is in radians. Standard constraints apply.
    /// </remarks>
    public double Tilt;

    /// <summary>
    /// The standard deviation of the vertical angle of the pole tip &quot;against&quot; gravity.
    /// Standard constraints apply.
    /// </summary>
    /// <remarks>
    /// The value of this property is in radians. Standard constraints apply.
    /// </remarks>
    public double TiltStandardDeviation;

    /// <summary>
    /// The horizontal angle between a true horizontal plane and the vertical of the pole tip w.r.t. an
    /// horizontal reference axis (for example global grid north).
    /// </summary>
    /// <remarks>
    /// The value of this property is in radians. Standard constraints apply.
    /// </remarks>
    public double TiltDirection;

    /// <summary>
    /// The horizontal angle standard deviation between a true horizontal plane and the vertical of the
    /// pole tip w.r.t. an horizontal reference axis (for example global grid north).
    /// </summary>
    /// <remarks>
    /// The value of this property is in radians. Standard constraints apply.
    /// </remarks>
    public double TiltDirectionStandardDeviation;

    /// <summary>
    /// Test whether the left <c>TiltInfo</c> object holds the same values as the right <c>TiltInfo</c> object.
    /// </summary>
    /// <param name="left">The left <c>TiltInfo</c> to test.</param>
    /// <param name="right">The right <c>TiltInfo</c> to test.</param>
    /// <returns><c>true</c> if all the corresponding values are the same, <c>false</c> otherwise.</returns>
    public static bool operator ==(TiltInfo left, TiltInfo right)
    {
      // Delegates to Equals so the operators and Equals can never disagree, including on NaN
      // fields.
      return left.Equals(right);
    }

    /// <summary>
    /// Test whether the left <c>TiltInfo</c> object does not hold the same values as the right <c>TiltInfo</c> object.
    /// </summary>
    /// <param name="left">The left <c>TiltInfo</c> to test.</param>
    /// <param name="right">The right <c>TiltInfo</c> to test.</param>
    /// <returns><c>true</c> if not all the corresponding values are the same, <c>false</c> otherwise.</returns>
    public static bool operator !=(TiltInfo left, TiltInfo right)
    {
      // Defined as the negation of == so both operators stay consistent when the comparison rules
      // change.
      return !(left == right);
    }

    /// <summary>
    /// Test whether this <c>TiltInfo</c> object holds the same values as another <c>TiltInfo</c> object.
    /// </summary>
    /// <param name="other">The other <c>TiltInfo</c> to test.</param>
    /// <returns><c>true</c> if all the corresponding values are the same, <c>false</c> otherwise.</returns>
    public bool Equals(TiltInfo other)
    {
      // Compared with double.Equals, so NaN fields are equal to NaN fields and an instance always
      // equals itself; TiltInfo.NaN is therefore equal to TiltInfo.NaN. Zero and
      // negative zero compare as equal here.
      if (!Heading.Equals(other.Heading) ||
          !HeadingStandardDeviation.Equals(other.HeadingStandardDeviation) ||
          !Tilt.Equals(other.Tilt) ||
          !TiltStandardDeviation.Equals(other.TiltStandardDeviation) ||
          !TiltDirection.Equals(other.TiltDirection) ||
          !TiltDirectionStandardDeviation.Equals(other.TiltDirectionStandardDeviation))
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Test whether this <c>TiltInfo</c> object holds the same values as another object of type <c>TiltInfo</c>.
    /// </summary>
    /// <param name="obj">The other object to test.</param>
    /// <returns><c>true</c> if <paramref name="obj"/> is of type <c>TiltInfo</c> and all the corresponding values are the
    /// same, <c>false</c> otherwise.</returns>
    public override bool Equals(object obj)
    {
      // A null, or a boxed value of any other type, yields false without throwing; the unboxing
      // cast runs only after the type test passes.
      return obj is TiltInfo && Equals((TiltInfo) obj);
    }

    /// <summary>
    /// The hash code based on all of the values.
    /// </summary>
    /// <returns>A 32bit signed hash code suitable for use a hash index.</returns>
    /// <remarks>
    /// The means of determining the hash value is to use the sum of all the hash code (of type double) for each of the values
    /// times some prime which is unlikely to correspond to other hash codes and be prime itself.
    /// </remarks>
    public override int GetHashCode()
    {
      //// Just pick prime numbers to not have duplicate results where the order of the values differ etc. There is a potential overflow issue
      //// but it is not an issue because the uint definition of each value results in a valid hash result which would be the same for nearly
      //// all cases.
      return (((Tilt.GetHashCode()
                + 17 * TiltStandardDeviation.GetHashCode())
                + 19 * TiltDirection.GetHashCode())
                + 23 * TiltDirectionStandardDeviation.GetHashCode())
                + 29 * Heading.GetHashCode()
                + 31 * HeadingStandardDeviation.GetHashCode();
    }

    /// <summary>
    /// Assigned only in the static constructor, which runs before NaN is first read.
    /// </summary>
    private static readonly TiltInfo nanInstance;
  }
}
