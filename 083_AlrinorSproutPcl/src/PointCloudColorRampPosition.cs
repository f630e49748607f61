using System;
using System.Runtime.Serialization;

using Alrinor.Sprout.Media;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Pcl
{
  /// <summary>
  /// Represents a color in a color ramp and its position on an axis.
  /// </summary>
  [Serializable]
  public sealed class PointCloudColorRampPosition : IEquatable<PointCloudColorRampPosition>
  {
    #region Fields

    /// <summary>
    /// The short data member names "c" and "p" are the keys written when a serializer honours
    /// DataMember. Renaming them changes the stored form.
    /// </summary>
    [DataMember(Name = "c")]
    private Color color;
    [DataMember(Name = "p")]
    private double position;

    #endregion

    /// <summary>
    /// Creates and initializes a new instance of the <see cref="PointCloudColorRampPosition"/> class.
    /// </summary>
    public PointCloudColorRampPosition()
    {
    }

    #region Properties

    /// <summary>
    /// Gets or sets the color.
    /// </summary>
    /// <value>
    /// The color.
    /// </value>
    public Color Color
    {
      get
      {
        return this.color;
      }

      set
      {
        this.color = value;
      }
    }

    /// <summary>
    /// Gets or sets the position.
    /// </summary>
    /// <value>
    /// The position.
    /// </value>
    public double Position
    {
      get
      {
        return this.position;
      }

      set
      {
        this.position = value;
      }
    }

    #endregion

    #region IEquatable<PointCloudColorRampPosition> Members

    /// <summary>
    /// Determines whether the specified objects are equal.
    /// </summary>
    /// <param name="a">First object instance.</param>
    /// <param name="b">Second object instance.</param>
    /// <returns><see langword="true"/> if the specified objects are equal; otherwise <see langword="false"/>.</returns>
    public static bool AreEqual(PointCloudColorRampPosition a, PointCloudColorRampPosition b)
    {
      // This covers both-null (true). A null a with a non-null b falls to false.
      if (ReferenceEquals(a, b))
      {
        return true;
      }

      return a != null && a.Equals(b);
    }

    /// <summary>
    /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
    /// <returns><see langword="true"/> if the specified object is equal to this instance; otherwise <see langword="false"/>.</returns>
    public override bool Equals(object obj)
    {
      return this.Equals(obj as PointCloudColorRampPosition);
    }

    /// <summary>
    /// Check if the specified color ramp position object is equal to this instance.
    /// </summary>
    /// <param name="other">The color ramp position.</param>
    /// <returns><see langword="true"/> if the two specified objects are equal; otherwise <see langword="false"/>.</returns>
    public bool Equals(PointCloudColorRampPosition other)
    {
      if (other == null)
      {
        return false;
      }

      if (ReferenceEquals(this, other))
      {
        return true;
      }

      // Colours must match exactly. Positions are compared through
      // MathPrecision.AlmostEqualNaNAware, not with ==, so tiny differences in position do not
      // count.
      return this.color == other.color && MathPrecision.AlmostEqualNaNAware(this.position, other.position);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>A hash code for this instance.</returns>
    public override int GetHashCode()
    {
      // Only the colour contributes, since positions that differ slightly still compare equal.
      int colorHash = this.color.GetHashCode();
      return colorHash;
    }

    #endregion
  }
}
