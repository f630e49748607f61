using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Infrastructure
{
  [Serializable]
  [MetadataType(typeof(VerticalParabolicArcSegmentMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class VerticalParabolicArcSegment : VerticalCurveSegment, IVerticalParabolicArcSegment, IVerticalCurveSegment, IMetadataProvider, IEquatable<IVerticalCurveSegment>, IEquatable<IVerticalParabolicArcSegment>, IEquatable<VerticalParabolicArcSegment>
  {
    private static EqualsBuilder<VerticalParabolicArcSegment> EqualsBuilder;
    private static HashCodeBuilder<VerticalParabolicArcSegment> HashCodeBuilder;
    [DataMember(Name = "k")]
    private double k;

    public VerticalParabolicArcSegment()
    {
      this.k = double.NaN;
    }

    public VerticalParabolicArcSegment(VerticalParabolicArcSegment other)
    {
      this.k = double.NaN;
      this.CloneFrom((DomainObject) other);
    }

    public double K
    {
      get
      {
        return this.k;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.k = value;
      }
    }

    public bool Equals(VerticalParabolicArcSegment other)
    {
      if (!base.Equals((VerticalCurveSegment) other))
        return false;
      return VerticalParabolicArcSegment.EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(object obj)
    {
      return this.Equals(obj as VerticalParabolicArcSegment);
    }

    public bool Equals(IVerticalParabolicArcSegment other)
    {
      return VerticalParabolicArcSegmentMetadata.AreEqual((IVerticalParabolicArcSegment) this, other);
    }

    public override int GetHashCode()
    {
      return VerticalParabolicArcSegment.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    public VerticalParabolicArcSegment AsReadOnly()
    {
      this.MakeReadOnly();
      return this;
    }

    public VerticalParabolicArcSegment AsConstant()
    {
      this.MakeConstant();
      return this;
    }

    public VerticalParabolicArcSegment CreateWritableClone()
    {
      return new VerticalParabolicArcSegment(this);
    }
  }
}
