using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;


namespace Alrinor.Sprout.Dom.Infrastructure
{
  /// <summary>
  /// Vertical Curve Segment
  /// </summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(VerticalCurveSegmentMetadata))]
  [Serializable]
  public abstract class VerticalCurveSegment :
    DomainObject,
    IVerticalCurveSegment,
    IEquatable<VerticalCurveSegment>,
    IEquatable<IVerticalCurveSegment>
  {
    #region Construction

    /// <summary>
    /// Constructs a new VerticalCurveSegment.
    /// </summary>
    protected VerticalCurveSegment()
    {
      startDistanceAlong = Double.NaN;

      startHeight = Double.NaN;

      startGradient = Double.NaN;

      horizontalLength = Double.NaN;
    }

    /// <summary>
    /// Newly constructed object will have the same property values as the given 'other' one.
    /// </summary>
    /// <param name="other">The one to clone from.</param>
    protected VerticalCurveSegment(VerticalCurveSegment other)
    {
      startDistanceAlong = Double.NaN;

      startHeight = Double.NaN;

      startGradient = Double.NaN;

      horizontalLength = Double.NaN;

      CloneFrom(other);
    }

    #endregion Construction


    #region Properties

    /// <summary>
    /// Gets or sets start distance along.
    /// </summary>
    public double StartDistanceAlong
    {
      get
      {
        return startDistanceAlong;
      }
      set
      {
        ThrowIfReadOnly();

        startDistanceAlong = value;
      }
    }
    [DataMember(Name = "sd")]
    private double startDistanceAlong;

    /// <summary>
    /// Gets or sets start height.
    /// </summary>
    public double StartHeight
    {
      get
      {
        return startHeight;
      }
      set
      {
        ThrowIfReadOnly();

        startHeight = value;
      }
    }
    [DataMember(Name = "sh")]
    private double startHeight;

    /// <summary>
    /// Gets or sets start gradient.
    /// </summary>
    public double StartGradient
    {
      get
      {
        return startGradient;
      }
      set
      {
        ThrowIfReadOnly();

        startGradient = value;
      }
    }
    [DataMember(Name = "sg")]
    private double startGradient;

    /// <summary>
    /// Gets or sets horizontal length.
    /// </summary>
    public double HorizontalLength
    {
      get
      {
        return horizontalLength;
      }
      set
      {
        ThrowIfReadOnly();

        horizontalLength = value;
      }
    }
    [DataMember(Name = "hl")]
    private double horizontalLength;

    #endregion Properties


    /// <summary>
    /// Equals comparer of instances.
    /// </summary>
    private static EqualsBuilder<VerticalCurveSegment> EqualsBuilder =
      new EqualsBuilder<VerticalCurveSegment>()
      .Include(a => a.StartDistanceAlong)
      .Include(a => a.StartHeight)
      .Include(a => a.StartGradient)
      .Include(a => a.HorizontalLength)
      .Compile();

    /// <summary>
    /// Returns whether 'this' object is equals to the 'other' one.
    /// </summary>
    /// <param name="other">The other object.</param>
    /// <returns>True if equals.</returns>
    public bool Equals(VerticalCurveSegment other)
    {
      return other != null
            && other.GetType() == GetType()
        && EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// Returns whether 'this' object is equals to the 'other' one.
    /// </summary>
    /// <param name="obj">The other object.</param>
    /// <returns>True if equals.</returns>
    public override bool Equals(object obj)
    {
      return Equals(obj as VerticalCurveSegment);
    }

    /// <summary>
    /// Returns whether 'this' object is equals to the 'other' one.
    /// </summary>
    /// <param name="other">The other object.</param>
    /// <returns>True if equals.</returns>
    public bool Equals(IVerticalCurveSegment other)
    {
      return VerticalCurveSegmentMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Hash code builder of instances.
    /// </summary>
    private static HashCodeBuilder<VerticalCurveSegment> HashCodeBuilder =
      new HashCodeBuilder<VerticalCurveSegment>()
      .Include(a => a.StartDistanceAlong)
      .Include(a => a.StartHeight)
      .Include(a => a.StartGradient)
      .Include(a => a.HorizontalLength)
      .Compile();

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    /// <returns>A 32-bit signed integer hash code.</returns>
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }
  }
}
