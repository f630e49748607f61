using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Pcl
{
  /// <summary>
  /// Represents a color schema for the point cloud.
  /// </summary>
  [Serializable]
  public sealed class PointCloudColorSchema : IEquatable<PointCloudColorSchema>
  {
    #region Fields

    [DataMember(Name = "cm")]
    private PointCloudColorMode colorMode;
    [DataMember(Name = "sc")]
    private Color singleColor;
    [DataMember(Name = "icr")]
    private List<PointCloudColorRampPosition> intensityColorRamp;
    [DataMember(Name = "scr")]
    private List<PointCloudColorRampPosition> snrColorRamp;
    [DataMember(Name = "fsscs")]
    private FeatureStyleSource singleColorSource;

    #endregion

    /// <summary>
    /// Creates and initializes a new instance of the <see cref="PointCloudColorSchema"/> class.
    /// </summary>
    public PointCloudColorSchema()
    {
      // Only the single colour gets a non-default start value. Both ramps start null, and the
      // colour mode starts at the enum's zero value.
      this.singleColor = Color.White;
    }

    #region Properties

    /// <summary>
    /// Gets or sets the single color if <see cref="Pcl.PointCloudColorMode.Single" /> is active.
    /// </summary>
    /// <value>
    /// The single color.
    /// </value>
    public Color SingleColor
    {
      get
      {
        return this.singleColor;
      }

      set
      {
        this.singleColor = value;
      }
    }

    /// <summary>
    /// Gets or sets the intensity color ramp if <see cref="Pcl.PointCloudColorMode.Intensity" /> is active.
    /// </summary>
    /// <value>
    /// The intensity color ramp.
    /// </value>
    public List<PointCloudColorRampPosition> IntensityColorRamp
    {
      get
      {
        return this.intensityColorRamp;
      }

      set
      {
        this.intensityColorRamp = value;
      }
    }

    /// <summary>
    /// Gets or sets the SNR color ramp if <see cref="Pcl.PointCloudColorMode.Snr" /> is active.
    /// </summary>
    /// <value>
    /// The SNR color ramp.
    /// </value>
    public List<PointCloudColorRampPosition> SnrColorRamp
    {
      get
      {
        return this.snrColorRamp;
      }

      set
      {
        this.snrColorRamp = value;
      }
    }

    /// <summary>
    /// Gets or sets the point cloud color mode.
    /// </summary>
    /// <value>
    /// The color mode.
    /// </value>
    public PointCloudColorMode ColorMode
    {
      get
      {
        return this.colorMode;
      }

      set
      {
        this.colorMode = value;
      }
    }

    /// <summary>
    /// Gets or sets the feature style color source if <see cref="Pcl.PointCloudColorMode.Single" /> is active.
    /// </summary>
    /// <value>
    /// The style color source.
    /// </value>
    public FeatureStyleSource SingleColorSource
    {
      get
      {
        return this.singleColorSource;
      }

      set
      {
        this.singleColorSource = value;
      }
    }

    #endregion

    #region IEquatable<PointCloudColorSchema> Members

    /// <summary>
    /// Determines whether the specified objects are equal.
    /// </summary>
    /// <param name="a">First object instance.</param>
    /// <param name="b">Second object instance.</param>
    /// <returns><see langword="true"/> if the specified color schema instances are equal; otherwise <see langword="false"/>.</returns>
    public static bool AreEqual(PointCloudColorSchema a, PointCloudColorSchema b)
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
      return this.Equals(obj as PointCloudColorSchema);
    }

    /// <summary>
    /// Check if the specified point cloud color schema is equal to this instance.
    /// </summary>
    /// <param name="other">The point cloud color schema.</param>
    /// <returns><see langword="true"/> if the two specified objects are equal; otherwise <see langword="false"/>.</returns>
    public bool Equals(PointCloudColorSchema other)
    {
      if (other == null)
      {
        return false;
      }

      if (ReferenceEquals(this, other))
      {
        return true;
      }

      // Scalar fields are checked first, so a mismatch returns before any ramp is walked.
      if (this.colorMode != other.colorMode ||
          !this.singleColor.Equals(other.singleColor) ||
          this.singleColorSource != other.singleColorSource)
      {
        return false;
      }

      // A null ramp equals only a null ramp. An empty list and null are not equal. Non-null ramps
      // must match element by element, in the same order.
      if (this.intensityColorRamp != null)
      {
        List<PointCloudColorRampPosition> otherIntensityColorRamp = other.intensityColorRamp;
        if (otherIntensityColorRamp == null || this.intensityColorRamp.Count != otherIntensityColorRamp.Count)
        {
          return false;
        }

        int pos = 0;
        foreach (PointCloudColorRampPosition position in this.intensityColorRamp)
        {
          // The counts were checked as equal above, so this index stays within the other list.
          int index = pos++;
          // AreEqual is used instead of Equals so that null entries in either list are compared
          // without throwing.
          if (!PointCloudColorRampPosition.AreEqual(position, other.intensityColorRamp[index]))
          {
            return false;
          }
        }
      }
      else if (other.intensityColorRamp != null)
      {
        return false;
      }

      // The SNR ramp follows the same rules as the intensity ramp: null only equals null, and
      // entries are compared in order.
      if (this.snrColorRamp != null)
      {
        List<PointCloudColorRampPosition> otherSnrColorRamp = other.snrColorRamp;
        if (otherSnrColorRamp == null || this.snrColorRamp.Count != otherSnrColorRamp.Count)
        {
          return false;
        }

        int pos = 0;
        foreach (PointCloudColorRampPosition position in this.snrColorRamp)
        {
          int index = pos++;
          if (!PointCloudColorRampPosition.AreEqual(position, other.snrColorRamp[index]))
          {
            return false;
          }
        }
      }
      else if (other.snrColorRamp != null)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>A hash code for this instance.</returns>
    public override int GetHashCode()
    {
      // Ramp entries are combined with XOR, which ignores order. Two ramps holding the same
      // positions in a different order hash the same, even though Equals tells them apart. Two
      // equal entries in one ramp cancel each other out.
      int result = this.colorMode.GetHashCode();
      result ^= this.singleColor.GetHashCode() * 23;

      List<PointCloudColorRampPosition> intensityRamp = this.intensityColorRamp;
      if (intensityRamp != null)
      {
        foreach (PointCloudColorRampPosition position in intensityRamp)
        {
          // Every entry of both ramps uses the same factor 31, so moving a position from one ramp
          // to the other leaves the hash unchanged.
          result ^= (position != null ? position.GetHashCode() : 0) * 31;
        }
      }

      List<PointCloudColorRampPosition> snrRamp = this.snrColorRamp;
      if (snrRamp != null)
      {
        foreach (PointCloudColorRampPosition position in snrRamp)
        {
          result ^= (position != null ? position.GetHashCode() : 0) * 31;
        }
      }

      result ^= this.singleColorSource.GetHashCode() * 23;
      return result;
    }

    #endregion
  }
}
