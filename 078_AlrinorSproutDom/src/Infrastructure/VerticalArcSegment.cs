using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Infrastructure
{
  [Serializable]
  [MetadataType(typeof (VerticalArcSegmentMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class VerticalArcSegment : VerticalCurveSegment, IVerticalArcSegment, IVerticalCurveSegment, IMetadataProvider, IEquatable<IVerticalCurveSegment>, IEquatable<IVerticalArcSegment>, IEquatable<VerticalArcSegment>
  {
    private static EqualsBuilder<VerticalArcSegment> EqualsBuilder;
    private static HashCodeBuilder<VerticalArcSegment> HashCodeBuilder;
    [DataMember(Name = "r")]
    private double radius;

    static VerticalArcSegment()
    {
      ParameterExpression parameterExpression1 = Expression.Parameter(typeof (VerticalArcSegment), "target");
      VerticalArcSegment.EqualsBuilder = new EqualsBuilder<VerticalArcSegment>().Include<double>(Expression.Lambda<Func<VerticalArcSegment, double>>((Expression) Expression.Property((Expression) parameterExpression1, typeof (VerticalArcSegment).GetMethod("get_Radius", new Type[0])), new ParameterExpression[1]
      {
        parameterExpression1
      })).Compile();
      ParameterExpression parameterExpression2 = Expression.Parameter(typeof (VerticalArcSegment), "target");
      VerticalArcSegment.HashCodeBuilder = new HashCodeBuilder<VerticalArcSegment>().Include<double>(Expression.Lambda<Func<VerticalArcSegment, double>>((Expression) Expression.Property((Expression) parameterExpression2, typeof (VerticalArcSegment).GetMethod("get_Radius", new Type[0])), new ParameterExpression[1]
      {
        parameterExpression2
      })).Compile();
    }

    public VerticalArcSegment()
    {
      this.radius = double.NaN;
    }

    public VerticalArcSegment(VerticalArcSegment other)
    {
      this.radius = double.NaN;
      this.CloneFrom((DomainObject) other);
    }

    public double Radius
    {
      get
      {
        return this.radius;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.radius = value;
      }
    }

    public bool Equals(VerticalArcSegment other)
    {
      if (!base.Equals((VerticalCurveSegment) other))
        return false;
      return VerticalArcSegment.EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(object obj)
    {
      return this.Equals(obj as VerticalArcSegment);
    }

    public bool Equals(IVerticalArcSegment other)
    {
      return VerticalArcSegmentMetadata.AreEqual((IVerticalArcSegment) this, other);
    }

    public override int GetHashCode()
    {
      return VerticalArcSegment.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    public VerticalArcSegment AsReadOnly()
    {
      this.MakeReadOnly();
      return this;
    }

    public VerticalArcSegment AsConstant()
    {
      this.MakeConstant();
      return this;
    }

    public VerticalArcSegment CreateWritableClone()
    {
      return new VerticalArcSegment(this);
    }
  }
}
