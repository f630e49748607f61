using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  [MetadataType(typeof(Hybrid3DMetadata))]
  public sealed class Hybrid3D
    : TransformationParam, IHybrid3D, ITransformationParam, IMetadataProvider, IEquatable<ITransformationParam>, IEquatable<IHybrid3D>, IEquatable<Hybrid3D>
  {
    private static readonly EqualsBuilder<Hybrid3D> EqualsBuilder;
    private static readonly HashCodeBuilder<Hybrid3D> HashCodeBuilder;
    [DataMember(Name = "pt")]
    private ITransformationParam positionTransformation;
    [DataMember(Name = "ht")]
    private ITransformationParam heightTransformation;
    [DataMember(Name = "hk")]
    private HeightKind heightKind;

    public Hybrid3D()
    {
    }

    public Hybrid3D(Hybrid3D other)
    {
      this.CloneFrom((DomainObject) other);
    }

    public ITransformationParam PositionTransformation
    {
      get => this.positionTransformation;
      set
      {
        this.ThrowIfReadOnly();
        this.positionTransformation = value;
      }
    }

    public ITransformationParam HeightTransformation
    {
      get => this.heightTransformation;
      set
      {
        this.ThrowIfReadOnly();
        this.heightTransformation = value;
      }
    }

    public HeightKind HeightKind
    {
      get => this.heightKind;
      set
      {
        this.ThrowIfReadOnly();
        this.heightKind = value;
      }
    }

    public bool Equals(Hybrid3D other) => base.Equals((TransformationParam) other) && Hybrid3D.EqualsBuilder.AreEqual(this, other);

    public override bool Equals(object obj) => this.Equals(obj as Hybrid3D);

    public bool Equals(IHybrid3D other) => Hybrid3DMetadata.AreEqual((IHybrid3D) this, other);

    public override int GetHashCode() => Hybrid3D.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());

    public Hybrid3D AsReadOnly()
    {
      this.MakeReadOnly();
      return this;
    }

    public Hybrid3D AsConstant()
    {
      this.MakeConstant();
      return this;
    }

    public Hybrid3D CreateWritableClone() => new Hybrid3D(this);

    static Hybrid3D()
    {
      ParameterExpression parameterExpression1 = Expression.Parameter(typeof (Hybrid3D), "obj");
      Alrinor.Sprout.Utility.EqualsBuilder<Hybrid3D> equalsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<Hybrid3D>().Include(Expression.Lambda<Func<Hybrid3D, ITransformationParam>>((Expression) Expression.Property((Expression) parameterExpression1, typeof (Hybrid3D).GetMethod("get_PositionTransformation")), parameterExpression1));
      ParameterExpression parameterExpression3 = Expression.Parameter(typeof (Hybrid3D), "obj");
      Alrinor.Sprout.Utility.EqualsBuilder<Hybrid3D> equalsBuilder1 = equalsBuilder.Include(Expression.Lambda<Func<Hybrid3D, ITransformationParam>>((Expression) Expression.Property((Expression) parameterExpression3, typeof (Hybrid3D).GetMethod("get_HeightTransformation")), parameterExpression3));
      ParameterExpression parameterExpression5 = Expression.Parameter(typeof (Hybrid3D), "obj");
      Hybrid3D.EqualsBuilder = equalsBuilder1.Include(Expression.Lambda<Func<Hybrid3D, HeightKind>>((Expression) Expression.Property((Expression) parameterExpression5, typeof (Hybrid3D).GetMethod("get_HeightKind")), parameterExpression5)).Compile();
      ParameterExpression parameterExpression7 = Expression.Parameter(typeof (Hybrid3D), "obj");
      HashCodeBuilder<Hybrid3D> hashCodeBuilder = new HashCodeBuilder<Hybrid3D>().Include(Expression.Lambda<Func<Hybrid3D, ITransformationParam>>((Expression) Expression.Property((Expression) parameterExpression7, typeof (Hybrid3D).GetMethod("get_PositionTransformation")), parameterExpression7));
      ParameterExpression parameterExpression8 = Expression.Parameter(typeof (Hybrid3D), "obj");
      HashCodeBuilder<Hybrid3D> hashCodeBuilder1 = hashCodeBuilder.Include(Expression.Lambda<Func<Hybrid3D, ITransformationParam>>((Expression) Expression.Property((Expression) parameterExpression8, typeof (Hybrid3D).GetMethod("get_HeightTransformation")), parameterExpression8));
      ParameterExpression parameterExpression9 = Expression.Parameter(typeof (Hybrid3D), "obj");
      Hybrid3D.HashCodeBuilder = hashCodeBuilder1.Include(Expression.Lambda<Func<Hybrid3D, HeightKind>>((Expression) Expression.Property((Expression) parameterExpression9, typeof (Hybrid3D).GetMethod("get_HeightKind")), parameterExpression9)).Compile();
    }
  }
}
