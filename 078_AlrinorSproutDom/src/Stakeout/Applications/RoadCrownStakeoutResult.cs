using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
  /// <summary>
  /// Represents information that pertains to road crown stakeout survey results.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This class is derived.")]
  [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This class is derived.")]
  [MetadataType(typeof(RoadCrownStakeoutResultMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  public sealed class RoadCrownStakeoutResult : RoadCrownSurveyResult, IRoadCrownStakeoutResult, IRoadStakeoutResult, IEquatable<IRoadStakeoutResult>, IEquatable<IRoadCrownStakeoutResult>, IEquatable<RoadCrownStakeoutResult>
  {
    #region Constructors and Finalizer

    /// <summary>
    /// Initializes a new instance of the <see cref="RoadCrownStakeoutResult"/> class.
    /// </summary>
    public RoadCrownStakeoutResult()
    {
      this.deltaNorthing = double.NaN;
      this.deltaEasting = double.NaN;
      this.deltaHeight = double.NaN;
      this.slopeDistance = double.NaN;
      this.verticalDistance = double.NaN;
      this.horizontalDistance = double.NaN;
      this.azimuth = double.NaN;
    } 

    /// <summary>
    /// Initializes a new instance of the <see cref="RoadCrownStakeoutResult"/> class.
    /// </summary>
    /// <param name="other">The cloning source.</param>
    public RoadCrownStakeoutResult(RoadCrownStakeoutResult other)
    {
      this.deltaNorthing = double.NaN;
      this.deltaEasting = double.NaN;
      this.deltaHeight = double.NaN;
      this.slopeDistance = double.NaN;
      this.verticalDistance = double.NaN;
      this.horizontalDistance = double.NaN;
      this.azimuth = double.NaN;
      CloneFrom(other);
    }

    #endregion Constructors and Finalizer

    #region Properties

    /// <summary>
    /// Gets or sets the design position.
    /// </summary>
    public IPosition DesignPosition
    {
      get 
      {
        return this.designPosition;
      }

      set 
      {        
        ThrowIfReadOnly();
        this.designPosition = value;
      }
     }

    /// <summary>
    /// Gets or sets the delta northing.
    /// </summary>
    public double DeltaNorthing
    {
      get 
      {
        return this.deltaNorthing;
      }

      set 
      {        
        ThrowIfReadOnly();
        this.deltaNorthing = value;
      }
     }

    /// <summary>
    /// Gets or sets the delta easting.
    /// </summary>
    public double DeltaEasting
    {
      get 
      {
        return this.deltaEasting;
      }

      set 
      {        
        ThrowIfReadOnly();
        this.deltaEasting = value;
      }
     }

    /// <summary>
    /// Gets or sets the delta height.
    /// </summary>
    public double DeltaHeight
    {
      get 
      {
        return this.deltaHeight;
      }

      set 
      {        
        ThrowIfReadOnly();
        this.deltaHeight = value;
      }
     }

    /// <summary>
    /// Gets or sets the slope distance.
    /// </summary>
    public double SlopeDistance
    {
      get 
      {
        return this.slopeDistance;
      }

      set 
      {        
        ThrowIfReadOnly();
        this.slopeDistance = value;
      }
     }

    /// <summary>
    /// Gets or sets the vertical distance.
    /// </summary>
    public double VerticalDistance
    {
      get 
      {
        return this.verticalDistance;
      }

      set 
      {        
        ThrowIfReadOnly();
        this.verticalDistance = value;
      }
     }

    /// <summary>
    /// Gets or sets the horizontal distance.
    /// </summary>
    public double HorizontalDistance
    {
      get 
      {
        return this.horizontalDistance;
      }

      set 
      {        
        ThrowIfReadOnly();
        this.horizontalDistance = value;
      }
     }

    /// <summary>
    /// Gets or sets the azimuth.
    /// </summary>
    public double Azimuth
    {
      get 
      {
        return this.azimuth;
      }

      set 
      {        
        ThrowIfReadOnly();
        this.azimuth = value;
      }
     }
    #endregion Properties

    #region Methods

    /// <summary>
    /// Indicates whether this instance and another instance are equal.
    /// </summary>
    /// <param name="other">Another instance.</param>
    /// <returns>
    /// True if the instances are equal; false otherwise.
    /// </returns>
    public bool Equals(RoadCrownStakeoutResult other)
    {
      return
        base.Equals((RoadCrownSurveyResult)other) &&
        EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// Determines whether the specified System.Object is equal to the current System.Object.
    /// </summary>
    /// <param name="obj">The System.Object to compare with the current System.Object.</param>
    ///<returns>
    /// true if the specified System.Object is equal to the current System.Object; otherwise, false.
    /// </returns>
    public override bool Equals(object obj)
    {
      return Equals(obj as RoadCrownStakeoutResult);
    }

    /// <summary>
    /// Determines whether the specified System.Object is equal to the current System.Object.
    /// </summary>
    /// <param name="other">The System.Object to compare with the current System.Object.</param>
    ///<returns>
    /// true if the specified System.Object is equal to the current System.Object; otherwise, false.
    /// </returns>
    public bool Equals(IRoadStakeoutResult other)
    {
      return RoadStakeoutResultMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Determines whether the specified System.Object is equal to the current System.Object.
    /// </summary>
    /// <param name="other">The System.Object to compare with the current System.Object.</param>
    ///<returns>
    /// true if the specified System.Object is equal to the current System.Object; otherwise, false.
    /// </returns>
    public bool Equals(IRoadCrownStakeoutResult other)
    {
      return RoadCrownStakeoutResultMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
    /// </returns>
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    /// <summary>
    /// Makes this instance read-only.
    /// </summary>
    /// <returns>
    /// This instance, made read-only.
    /// </returns>
    public RoadCrownStakeoutResult AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Makes this instance constant.
    /// </summary>
    /// <returns>
    /// This instance, made constant.
    /// </returns>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Names are consistently applied.")]
    public RoadCrownStakeoutResult AsConstant()
    {
      MakeConstant();
      return this;
    }

    /// <summary>
    /// Creates a copy of the object that is writable.
    /// </summary>
    /// <returns>
    /// A writable copy of the object.  </returns>
    [Pure]
    public RoadCrownStakeoutResult CreateWritableClone()
    {
      return new RoadCrownStakeoutResult(this);
    }

    #endregion Methods

    #region Fields

    /// <summary> The design position. </summary>
    [DataMember(Name = "DP")]
    private IPosition designPosition;

    /// <summary> The delta northing. </summary>
    [DataMember(Name = "dn")]
    private double deltaNorthing;

    /// <summary> The delta easting. </summary>
    [DataMember(Name = "de")]
    private double deltaEasting;

    /// <summary> The delta height. </summary>
    [DataMember(Name = "dh")]
    private double deltaHeight;

    /// <summary> The slope distance. </summary>
    [DataMember(Name = "sd")]
    private double slopeDistance;

    /// <summary> The vertical distance. </summary>
    [DataMember(Name = "vd")]
    private double verticalDistance;

    /// <summary> The horizontal distance. </summary>
    [DataMember(Name = "hd")]
    private double horizontalDistance;

    /// <summary> The azimuth. </summary>
    [DataMember(Name = "az")]
    private double azimuth;

    #endregion Fields
    #region Static

    /// <summary> The equals builder. </summary>
    private static EqualsBuilder<RoadCrownStakeoutResult> EqualsBuilder;

    /// <summary> The hash code builder. </summary>
    private static HashCodeBuilder<RoadCrownStakeoutResult> HashCodeBuilder;

    static RoadCrownStakeoutResult()
    {
      var builder = new EqualsBuilder<RoadCrownStakeoutResult>();
      EqualsBuilder = builder.Include(d => d.DesignPosition)
        .Include(d => d.DeltaNorthing)
        .Include(d => d.DeltaEasting)
        .Include(d => d.DeltaHeight)
        .Include(d => d.SlopeDistance)
        .Include(d => d.VerticalDistance)
        .Include(d => d.HorizontalDistance)
        .Include(d => d.Azimuth)
        .Compile();

      var builder2 = new HashCodeBuilder<RoadCrownStakeoutResult>();
      HashCodeBuilder = builder2.Include(d => d.DesignPosition)
        .Include(d => d.DeltaNorthing)
        .Include(d => d.DeltaEasting)
        .Include(d => d.DeltaHeight)
        .Include(d => d.SlopeDistance)
        .Include(d => d.VerticalDistance)
        .Include(d => d.HorizontalDistance)
        .Include(d => d.Azimuth)
        .Compile();
    }
    #endregion Static
  }
}
