using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
  [Serializable]
  [MetadataType(typeof(EllipsoidMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class Ellipsoid : Entity, IEllipsoid, IMetadataProvider,
      IEquatable<IEllipsoid>, IEquatable<Ellipsoid>
  {

    public static readonly Ellipsoid WGS84Ellipsoid = new Ellipsoid("WGS84Ellipsoid")
      { SemiMajorAxis = 6378137.0, Flattening = 1.0 / 298.257223563 }.AsReadOnly();

    public static readonly Ellipsoid WGS84EllipsoidDeprecated = new Ellipsoid("WGS84")
      { SemiMajorAxis = 6378137.0, Flattening = 1.0 / 298.257223563 }.AsReadOnly();

    #region Field declarations

    [DataMember(Name="n")]
    private string name;

    [DataMember(Name="m")]
    private double semiMajorAxis;

    [DataMember(Name="f")]
    private double flattening;

    #endregion // Field declarations

    public Ellipsoid()
    {
    }

    public Ellipsoid(Ellipsoid other)
    {
      CloneFrom(other);
    }

    #region Properties

    public string Name {
      get { return name; }
      set {
        ThrowIfReadOnly();
        NotNullConstraint.ThrowIfNotSatisfied(value);
        NotEmptyConstraint.ThrowIfNotSatisfied(value);
        name = value; 
      }
    }

    public double SemiMajorAxis {
      get { return semiMajorAxis; }
      set {
        ThrowIfReadOnly();
        semiMajorAxis = value; 
      }
    }

    public double Flattening {
      get { return flattening; }
      set {
        ThrowIfReadOnly();
        flattening = value; 
      }
    }

    #endregion // Properties


    #region Methods

    public bool Equals(Ellipsoid other)
    {
      return base.Equals((Entity)other) &&
        EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as Ellipsoid);
    }
    
    public bool Equals(IEllipsoid other)
    {
      return EllipsoidMetadata.AreEqual(this, other);
    }

    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    public Ellipsoid AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    public Ellipsoid AsConstant()
    {
      MakeConstant();
      return this;
    }

    public Ellipsoid CreateWritableClone()
    {
      return new Ellipsoid(this);
    }

    #endregion // Methods

    public Ellipsoid(string name)
    {
      if (string.IsNullOrEmpty(name))
        throw new ArgumentNullException("name");
      Name = name;
    }

    #region Equality Implementation
    
    private static readonly EqualsBuilder<Ellipsoid> EqualsBuilder =
      new EqualsBuilder<Ellipsoid>()
          .Include(p => p.Name)
          .IncludeWithPrecision(p => p.SemiMajorAxis, 8)
          .IncludeWithPrecision(p => p.Flattening, 12)
          .Compile();

    #endregion // Equality Implementation

    #region Hash Code Implementation
    
    private static readonly HashCodeBuilder<Ellipsoid> HashCodeBuilder =
      new HashCodeBuilder<Ellipsoid>()
          .Include(p => p.Name)
          .IncludeWithPrecision(p => p.SemiMajorAxis, 8)
          .IncludeWithPrecision(p => p.Flattening, 12)
          .Compile();

    #endregion // Hash Code Implementation
  }

}
