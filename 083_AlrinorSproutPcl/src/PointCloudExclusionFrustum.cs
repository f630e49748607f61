using System;
using System.Runtime.Serialization;

using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Pcl
{
  /// <summary>
  /// Represents a frustum used to exclude regions of a point cloud.
  /// </summary>
  [Serializable]
  public sealed class PointCloudExclusionFrustum : IEquatable<PointCloudExclusionFrustum>
  {
    #region Fields

    /// <summary>
    /// There is no constructor, so this field stays null until Frustum is set. GetHashCode
    /// therefore allows for null.
    /// </summary>
    [DataMember(Name = "f")]
    private Frustum frustum;
    /// <summary>
    /// The count is stored as given. No range is checked.
    /// </summary>
    [DataMember(Name = "epc")]
    private int excludedPointCount;
    [DataMember(Name = "fk")]
    private RegionFilterKind frustumFilterKind;

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the exclusion frustum.
    /// </summary>
    /// <value>
    /// The frustum.
    /// </value>
    /// <exception cref="System.ArgumentNullException">If the <paramref name="value"/> is <see langword="null" />.</exception>
    public Frustum Frustum
    {
      get
      {
        return this.frustum;
      }

      set
      {
        // The setter rejects null, but that cannot undo the null a new instance starts with.
        if (value == null)
        {
          throw new ArgumentNullException("value");
        }

        this.frustum = value;
      }
    }

    /// <summary>
    /// Gets or sets the number of points excluded by the frustum.
    /// </summary>
    public int ExcludedPointCount
    {
      get
      {
        return this.excludedPointCount;
      }

      set
      {
        this.excludedPointCount = value;
      }
    }

    /// <summary>
    /// Gets or sets the kind of region filtering applied with the frustum.
    /// </summary>
    public RegionFilterKind FrustumFilterKind
    {
      get
      {
        return this.frustumFilterKind;
      }

      set
      {
        this.frustumFilterKind = value;
      }
    }

    #endregion

    #region IEquatable<PointCloudExclusionFrustum> Members

    /// <summary>
    /// Determines whether the specified PCL exclusion frustum instances are equal.
    /// </summary>
    /// <param name="a">First object instance.</param>
    /// <param name="b">Second object instance.</param>
    /// <returns><see langword="true"/> if the two instances are equal; otherwise <see langword="false"/>.</returns>
    public static bool AreEqual(PointCloudExclusionFrustum a, PointCloudExclusionFrustum b)
    {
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
      return this.Equals(obj as PointCloudExclusionFrustum);
    }

    /// <summary>
    /// Check if the specified point cloud exclusion frustum is equal to this instance.
    /// </summary>
    /// <param name="other">The point cloud exclusion frustum.</param>
    /// <returns><see langword="true"/> if the two specified objects are equal; otherwise <see langword="false"/>.</returns>
    public bool Equals(PointCloudExclusionFrustum other)
    {
      if (other == null)
      {
        return false;
      }

      if (ReferenceEquals(this, other))
      {
        return true;
      }

      // Only the frustum is compared. Two instances that differ only in excluded point count or
      // filter kind are equal.
      return Frustum.AreEqual(this.frustum, other.frustum);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>A hash code for this instance.</returns>
    public override int GetHashCode()
    {
      // 17 stands for "no frustum".
      int result = 17;
      if (this.frustum != null)
      {
        // An example: a frustum hash of 2 gives (2 * 23) ^ 17 = 46 ^ 17 = 63.
        result = this.frustum.GetHashCode() * 23 ^ 17;
      }

      return result;
    }

    #endregion
  }
}
