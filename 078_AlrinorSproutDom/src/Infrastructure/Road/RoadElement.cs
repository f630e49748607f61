namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using System.Runtime.Serialization;
  using Alrinor.Sprout.Dom.Features;

  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), Serializable, MetadataType(typeof(RoadElementMetadata))]
  public sealed class RoadElement : SurfaceElement, IRoadElement, ISurfaceElement, Identifyable, IStyleable, IMetadataProvider, IEquatable<ISurfaceElement>, IEquatable<IRoadElement>, IEquatable<RoadElement>
  {
    private static readonly EqualsBuilder<RoadElement> EqualsBuilder;
    private static readonly HashCodeBuilder<RoadElement> HashCodeBuilder;
    [DataMember(Name="f")]
    private RoadElementFlags roadElementFlags;
    [DataMember(Name="C")]
    private List<IRoadElementComponent> components;

    public RoadElement() : base() {
      this.roadElementFlags = RoadElementFlags.ExcludeLocatedByFromSurface;
      this.components = new List<IRoadElementComponent>();
    }

    public RoadElement(RoadElement other) : base() {
      this.roadElementFlags = RoadElementFlags.ExcludeLocatedByFromSurface;
      this.components = new List<IRoadElementComponent>();
      this.CloneFrom(other);
    }

    public RoadElementFlags RoadElementFlags {
      get {
        return this.roadElementFlags;
      }
      set {
        this.ThrowIfReadOnly();
        this.roadElementFlags = value;
      }
    }

    public List<IRoadElementComponent> Components {
      get {
        return this.components;
      }
      private set {
        this.ThrowIfReadOnly();
        this.components = value;
      }
    }

    public bool Equals(RoadElement other) {
      if (base.Equals((SurfaceElement)other))
      {
        return EqualsBuilder.AreEqual(this, other);
      }
      return false;
    }

    public override bool Equals(object obj) {
      return this.Equals((obj as RoadElement));
    }

    public bool Equals(IRoadElement other) {
      return RoadElementMetadata.AreEqual(this, other);
    }

    public override int GetHashCode() {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }


    public RoadElement AsReadOnly() {
      this.MakeReadOnly();
      return this;
    }
    public RoadElement AsConstant() {
      this.MakeConstant();
      return this;
    }
    public RoadElement CreateWritableClone() {
      return new RoadElement(this);
    }

    static RoadElement () {
      EqualsBuilder = new EqualsBuilder<RoadElement>().Include((Expression<Func<RoadElement, RoadElementFlags>>)(x => x.RoadElementFlags)).Include((Expression<Func<RoadElement, List<IRoadElementComponent>>>)(x => x.Components)).Compile();
      HashCodeBuilder = new HashCodeBuilder<RoadElement>().Include((Expression<Func<RoadElement, RoadElementFlags>>)(x => x.RoadElementFlags)).Include((Expression<Func<RoadElement, List<IRoadElementComponent>>>)(x => x.Components)).Compile();
    }
  }
}
