namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections;

using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Xml.Serialization; 
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

/// <summary>
/// A RO/RW object implementing the <see cref="IObliqueMercator"/> interface.
/// </summary>
/// <remarks>
/// <para>
/// It is possible to create a fully writable clone from this object by using <see cref="ObliqueMercator.CreateWritableClone"/> method.
/// </para>
/// </remarks>
/// <seealso cref="IObliqueMercator"/>
[Serializable]
[MetadataType(typeof(ObliqueMercatorMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public sealed class ObliqueMercator : ProjectionParam, IObliqueMercator
{
    #region -- Auto-generated part --

    private static readonly EqualsBuilder<ObliqueMercator> EqualsBuilder = new EqualsBuilder<ObliqueMercator>()
        .IncludeWithPrecision<double>(_ => _.FalseE , 12)
        .IncludeWithPrecision<double>(_ => _.FalseN , 12)
        .Include(_ => _.Phi0)
        .Include(_ => _.Lambda0)
        .IncludeWithPrecision<double>(_ => _.Scale , 12)
        .Include(_ => _.Angle)
        .Include(_ => _.AngleKind)
        .Compile();

    private static readonly HashCodeBuilder<ObliqueMercator> HashCodeBuilder = new HashCodeBuilder<ObliqueMercator>()
        .IncludeWithPrecision<double>(_ => _.FalseE , 12)
        .IncludeWithPrecision<double>(_ => _.FalseN , 12)
        .Include(_ => _.Phi0)
        .Include(_ => _.Lambda0)
        .IncludeWithPrecision<double>(_ => _.Scale , 12)
        .Include(_ => _.Angle)
        .Include(_ => _.AngleKind)
        .Compile();

    #region Fields

    [DataMember(Name = "fe")]
    private double falseE;

    [DataMember(Name = "fn")]
    private double falseN;

    [DataMember(Name = "p0")]
    private double phi0;

    [DataMember(Name = "l0")]
    private double lambda0;

    [DataMember(Name = "s")]
    private double scale;

    [DataMember(Name = "a")]
    private double angle;

    [DataMember(Name = "ak")]
    private AngleKind angleKind;

    #endregion -- Fields --

    #region Constructor(s)
      
    /// <summary>
    /// Creates a new instance of this class.
    /// </summary>
    public ObliqueMercator()
    { 
    }

    /// <summary>
    /// Creates a new RW-clone from a RO <see cref="ObliqueMercator"/> instance.
    /// </summary>
    /// <param name="other">The RO <see cref="ObliqueMercator"/> instance to create a RW-clone from.</param>
    public ObliqueMercator(ObliqueMercator other)
    {
      this.CloneFrom(other);
    }

    #endregion -- Constructor(s) --

    #region Properties

    /// <inheritdoc cref="IObliqueMercator.FalseE" />
    public double FalseE
    {
      get => this.falseE;
      set
      {
        this.ThrowIfReadOnly();
        this.falseE = value;
      }
    }

    /// <inheritdoc cref="IObliqueMercator.FalseN" />
    public double FalseN
    {
      get => this.falseN;
      set
      {
        this.ThrowIfReadOnly();
        this.falseN = value;
      }
    }

    /// <inheritdoc cref="IObliqueMercator.Phi0" />
    public double Phi0
    {
      get => this.phi0;
      set
      {
        this.ThrowIfReadOnly();
        this.phi0 = value;
      }
    }

    /// <inheritdoc cref="IObliqueMercator.Lambda0" />
    public double Lambda0
    {
      get => this.lambda0;
      set
      {
        this.ThrowIfReadOnly();
        this.lambda0 = value;
      }
    }

    /// <inheritdoc cref="IObliqueMercator.Scale" />
    public double Scale
    {
      get => this.scale;
      set
      {
        this.ThrowIfReadOnly();
        this.scale = value;
      }
    }

    /// <inheritdoc cref="IObliqueMercator.Angle" />
    public double Angle
    {
      get => this.angle;
      set
      {
        this.ThrowIfReadOnly();
        this.angle = value;
      }
    }

    /// <inheritdoc cref="IObliqueMercator.AngleKind" />
    public AngleKind AngleKind
    {
      get => this.angleKind;
      set
      {
        this.ThrowIfReadOnly();
        this.angleKind = value;
      }
    }

    #endregion -- Properties --

    #region Methods

    /// <inheritdoc />
    public bool Equals(ObliqueMercator? other)
    {
      return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
      return this.Equals(obj as ObliqueMercator);
    }

    /// <inheritdoc />
    public bool Equals(IObliqueMercator? other)
    {
      return ObliqueMercatorMetadata.AreEqual(this, other);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    #endregion -- Methods --

    #region Make RO

    /// <inheritdoc cref="IDomainObject.MakeReadOnly" />
    public ObliqueMercator AsReadOnly()
    {
      this.MakeReadOnly();

      return this;
    }

    /// <inheritdoc cref="IDomainObject.MakeConstant" />
    public ObliqueMercator AsConstant()
    {
      this.MakeConstant();

      return this;
    }

    /// <inheritdoc cref="IDomainObject.CreateWritableClone" />
    public ObliqueMercator CreateWritableClone()
    {
      return new ObliqueMercator(this);
    }

    #endregion -- Make RO --

    #endregion -- Auto-generated part --
  }
