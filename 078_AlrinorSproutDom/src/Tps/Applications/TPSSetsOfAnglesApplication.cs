using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Dom.Tps.Applications;
  using Alrinor.Sprout.Utility.Collections;
  using Alrinor.Sprout.Utility;
  
  [Serializable]
  [System.CodeDom.Compiler.GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
  [MetadataType( typeof( TPSSetsOfAnglesApplicationMetadata ) )]
  public sealed class TPSSetsOfAnglesApplication
    : Application // base
    , ITPSSetsOfAnglesApplication // interface
    , IEquatable<IApplication>
    , IEquatable<ITPSSetsOfAnglesApplication>
    , IEquatable<TPSSetsOfAnglesApplication>
  {
    #region [ Fields ]
  
    #region [ Data Members ]
    
    [DataMember( Name = "nsoa" )]
    private string name;
    [DataMember( Name = "sdaha" )]
    private double sdAvgHorizontalAngle;
    [DataMember( Name = "sdava" )]
    private double sdAvgVerticalAngle;
    [DataMember( Name = "sdasd" )]
    private double sdAvgSlopeDistance;
    [DataMember( Name = "sdahd" )]
    private double sdAvgHorizontalDistance;
    [DataMember( Name = "sdavd" )]
    private double sdAvgVerticalDistance;
    [DataMember( Name = "sda" )]
    private double sdHorizontalAngle;
    [DataMember( Name = "sdva" )]
    private double sdVerticalAngle;
    [DataMember( Name = "sdsd" )]
    private double sdSlopeDistance;
    [DataMember( Name = "sdhd" )]
    private double sdHorizontalDistance;
    [DataMember( Name = "sdvd" )]
    private double sdVerticalDistance;
    [DataMember( Name = "ro" )]
    private double reducedOrientation;
    [DataMember( Name = "P" )]
    private ITPSSetsOfAnglesParameter parameter;
    [DataMember( Name = "S" )]
    private List<ITPSSetsOfAngles> sets;
    [DataMember( Name = "T" )]
    private List<ITPSSetsOfAnglesTarget> targets;
    #endregion
    #endregion
    #region [ Constructors & Destructors ]
    
    /// <summary>
    /// Creates writable <c>TPSSetsOfAnglesApplication</c>
    /// </summary>
    public TPSSetsOfAnglesApplication()
      : base( )
    {
      this.sdAvgHorizontalAngle = double.NaN;
      this.sdAvgVerticalAngle = double.NaN;
      this.sdAvgSlopeDistance = double.NaN;
      this.sdAvgHorizontalDistance = double.NaN;
      this.sdAvgVerticalDistance = double.NaN;
      this.sdHorizontalAngle = double.NaN;
      this.sdVerticalAngle = double.NaN;
      this.sdSlopeDistance = double.NaN;
      this.sdHorizontalDistance = double.NaN;
      this.sdVerticalDistance = double.NaN;
      this.reducedOrientation = double.NaN;
      this.sets = new List<ITPSSetsOfAngles>(  );
      this.targets = new List<ITPSSetsOfAnglesTarget>(  );
    }
  
    /// <summary>
    /// Creates writable clone of <c>TPSSetsOfAnglesApplication</c>
    /// </summary>
    public TPSSetsOfAnglesApplication( TPSSetsOfAnglesApplication other )
      : base( )
    {
      this.sdAvgHorizontalAngle = double.NaN;
      this.sdAvgVerticalAngle = double.NaN;
      this.sdAvgSlopeDistance = double.NaN;
      this.sdAvgHorizontalDistance = double.NaN;
      this.sdAvgVerticalDistance = double.NaN;
      this.sdHorizontalAngle = double.NaN;
      this.sdVerticalAngle = double.NaN;
      this.sdSlopeDistance = double.NaN;
      this.sdHorizontalDistance = double.NaN;
      this.sdVerticalDistance = double.NaN;
      this.reducedOrientation = double.NaN;
      this.sets = new List<ITPSSetsOfAngles>(  );
      this.targets = new List<ITPSSetsOfAnglesTarget>(  );
      base.CloneFrom( other );
    }
  
  
  
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public string Name
    {
      get
      {
        return this.name;
      }
      set
      {
        ThrowIfReadOnly();
        this.name = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public double SdAvgHorizontalAngle
    {
      get
      {
        return this.sdAvgHorizontalAngle;
      }
      set
      {
        ThrowIfReadOnly();
        this.sdAvgHorizontalAngle = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public double SdAvgVerticalAngle
    {
      get
      {
        return this.sdAvgVerticalAngle;
      }
      set
      {
        ThrowIfReadOnly();
        this.sdAvgVerticalAngle = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public double SdAvgSlopeDistance
    {
      get
      {
        return this.sdAvgSlopeDistance;
      }
      set
      {
        ThrowIfReadOnly();
        this.sdAvgSlopeDistance = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public double SdAvgHorizontalDistance
    {
      get
      {
        return this.sdAvgHorizontalDistance;
      }
      set
      {
        ThrowIfReadOnly();
        this.sdAvgHorizontalDistance = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public double SdAvgVerticalDistance
    {
      get
      {
        return this.sdAvgVerticalDistance;
      }
      set
      {
        ThrowIfReadOnly();
        this.sdAvgVerticalDistance = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public double SdHorizontalAngle
    {
      get
      {
        return this.sdHorizontalAngle;
      }
      set
      {
        ThrowIfReadOnly();
        this.sdHorizontalAngle = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public double SdVerticalAngle
    {
      get
      {
        return this.sdVerticalAngle;
      }
      set
      {
        ThrowIfReadOnly();
        this.sdVerticalAngle = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public double SdSlopeDistance
    {
      get
      {
        return this.sdSlopeDistance;
      }
      set
      {
        ThrowIfReadOnly();
        this.sdSlopeDistance = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public double SdHorizontalDistance
    {
      get
      {
        return this.sdHorizontalDistance;
      }
      set
      {
        ThrowIfReadOnly();
        this.sdHorizontalDistance = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public double SdVerticalDistance
    {
      get
      {
        return this.sdVerticalDistance;
      }
      set
      {
        ThrowIfReadOnly();
        this.sdVerticalDistance = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public double ReducedOrientation
    {
      get
      {
        return this.reducedOrientation;
      }
      set
      {
        ThrowIfReadOnly();
        Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure( ref value, -global::System.Math.PI*2, global::System.Math.PI*2 );
        this.reducedOrientation = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public ITPSSetsOfAnglesParameter Parameter
    {
      get
      {
        return this.parameter;
      }
      set
      {
        ThrowIfReadOnly();
        this.parameter = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public List<ITPSSetsOfAngles> Sets
    {
      get
      {
        return this.sets;
      }
      private set
      {
        ThrowIfReadOnly();
        this.sets = value;
      }
    }
    /// <summary>
    /// See see <see cref="ITPSSetsOfAnglesApplicationMetadata"/>.
    /// </summary>
    public List<ITPSSetsOfAnglesTarget> Targets
    {
      get
      {
        return this.targets;
      }
      private set
      {
        ThrowIfReadOnly();
        this.targets = value;
      }
    }
    #endregion
    #region [ Comparison ]
    
    /// <summary>
    /// See <see cref="IEquatable{T}.Equals(T)" />.
    /// </summary>
    public bool Equals( TPSSetsOfAnglesApplication other )
    {
      return base.Equals( other ) && EqualsBuilder.AreEqual( this, other );
    }
    
    /// <summary>
    /// See <see cref="IEquatable{T}.Equals(T)" />.
    /// </summary>
    public override bool Equals( object obj )
    {
      return Equals( obj as TPSSetsOfAnglesApplication );
    }
    

    #region [ 5 ] interface IEquatable<ITPSSetsOfAnglesApplication>
    
    /// <summary>
    /// See <see cref="IEquatable{T}.Equals(T)" />.
    /// </summary>
    public bool Equals( ITPSSetsOfAnglesApplication other )
    {
      return TPSSetsOfAnglesApplicationMetadata.AreEqual( this, other );
    }
    #endregion
    #endregion
    
    #region [ Hash Code ]
    
    /// <summary>
    /// See <see cref="object.GetHashCode()" />.
    /// </summary>
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode( this, base.GetHashCode() );
    }
    #endregion
    

    #region [ Immutability ]
    
    /// <summary>
    /// Returns immutable version of <c>TPSSetsOfAnglesApplication</c>
    /// </summary>
    /// <returns>Immutable version of <c>TPSSetsOfAnglesApplication</c></returns>
    /// <remarks>The method returns the object itself.</remarks>
    public TPSSetsOfAnglesApplication AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }
  
    /// <summary>
    /// Returns immutable version of <c>TPSSetsOfAnglesApplication</c>, where all properties are marked as constant (see <see cref="ConstAttribute"/>).
    /// </summary>
    /// <returns>Immutable version of <c>TPSSetsOfAnglesApplication</c>, where all properties are marked as constant (see <see cref="ConstAttribute"/>).</returns>
    /// <remarks>The method returns the object itself.</remarks>
    public TPSSetsOfAnglesApplication AsConstant()
    {
      MakeConstant();
      return this;
    }
    #endregion
    #region [ Creation ]
    
    /// <summary>
    /// Creates writable clone.
    /// </summary>
    public TPSSetsOfAnglesApplication CreateWritableClone()
    {
      return new TPSSetsOfAnglesApplication( this );
    }
    
    #endregion
    
  
    #region [ Static Methods ]
    
    /// <summary>
    /// Equality builder
    /// </summary>
    private static EqualsBuilder<TPSSetsOfAnglesApplication> EqualsBuilder = new EqualsBuilder<TPSSetsOfAnglesApplication>()
      .Include( _ => _.Name )
      .Include( _ => _.SdAvgHorizontalAngle )
      .Include( _ => _.SdAvgVerticalAngle )
      .Include( _ => _.SdAvgSlopeDistance )
      .Include( _ => _.SdAvgHorizontalDistance )
      .Include( _ => _.SdAvgVerticalDistance )
      .Include( _ => _.SdHorizontalAngle )
      .Include( _ => _.SdVerticalAngle )
      .Include( _ => _.SdSlopeDistance )
      .Include( _ => _.SdHorizontalDistance )
      .Include( _ => _.SdVerticalDistance )
      .Include( _ => _.ReducedOrientation )
      .Include( _ => _.Parameter )
      .Compile();
  
    /// <summary>
    /// Hash code builder
    /// </summary>
    private static HashCodeBuilder<TPSSetsOfAnglesApplication> HashCodeBuilder = new HashCodeBuilder<TPSSetsOfAnglesApplication>()
      .Include( _ => _.Name )
      .Include( _ => _.SdAvgHorizontalAngle )
      .Include( _ => _.SdAvgVerticalAngle )
      .Include( _ => _.SdAvgSlopeDistance )
      .Include( _ => _.SdAvgHorizontalDistance )
      .Include( _ => _.SdAvgVerticalDistance )
      .Include( _ => _.SdHorizontalAngle )
      .Include( _ => _.SdVerticalAngle )
      .Include( _ => _.SdSlopeDistance )
      .Include( _ => _.SdHorizontalDistance )
      .Include( _ => _.SdVerticalDistance )
      .Include( _ => _.ReducedOrientation )
      .Include( _ => _.Parameter )
      .Compile();
  
    #endregion
  }
}
