namespace Alrinor.Sprout.Dom.Bim
{
  using System;
  using System.Runtime.Serialization;
  using System.Collections.Generic;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Features;

  [Serializable]
  [MetadataType(typeof(IfcObjectMetadata))]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class IfcObject : IfcRoot, IIfcObject, IEquatable<IIfcRoot>, IEquatable<IIfcObject>, IEquatable<IfcObject>, IContainsShape, IContainsLayer
  {
    private static EqualsBuilder<IfcObject> EqualsBuilder;

    private static HashCodeBuilder<IfcObject> HashCodeBuilder;

    [DataMember(Name = "ii")]
    private long instanceId;

    [DataMember(Name = "t")]
    private int typeId;

    [DataMember(Name = "a")]
    private Dictionary<int, string> arguments;

    [DataMember(Name = "C")]
    private List<IIfcObject> children;

    [DataMember(Name = "P")]
    private List<IIfcPropertySet> propertySets;

    [DataMember(Name = "Q")]
    private List<IIfcQuantitySet> quantitySets;

    [DataMember(Name = "DC")]
    private List<IIfcObject> isDecomposedBy;

    [DataMember(Name = "I")]
    private List<IIfcObject> contains;

    [DataMember(Name = "S")]
    private IShape shape;

    [DataMember(Name = "Y")]
    private IFeatureStyle style;

    [DataMember(Name = "L")]
    private ILayer layer;

    [Flags]
    public enum Components
    {
      Children = 1,

      IsDecomposedBy = 2,

      Contains = 4,
    }

    public IfcObject()
    {
    }

    public IfcObject(IfcObject other)
    {
      this.CloneFrom(other);
    }

    public long InstanceId
    {
      get
      {
        return this.instanceId;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.instanceId = value;
      }
    }

    public int TypeId
    {
      get
      {
        return this.typeId;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.typeId = value;
      }
    }

    public Dictionary<int, string> Arguments
    {
      get
      {
        return this.arguments;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.arguments = value;
      }
    }

    public List<IIfcObject> Children
    {
      get
      {
        return this.children;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.children = value;
      }
    }

    public List<IIfcPropertySet> PropertySets
    {
      get
      {
        return this.propertySets;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.propertySets = value;
      }
    }

    public List<IIfcQuantitySet> QuantitySets
    {
      get
      {
        return this.quantitySets;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.quantitySets = value;
      }
    }

    public List<IIfcObject> IsDecomposedBy
    {
      get
      {
        return this.isDecomposedBy;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.isDecomposedBy = value;
      }
    }

    public List<IIfcObject> Contains
    {
      get
      {
        return this.contains;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.contains = value;
      }
    }

    public IShape Shape
    {
      get
      {
        return this.shape;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.shape = value;
      }
    }

    public IFeatureStyle Style
    {
      get
      {
        return this.style;
      }

      set
      {
        this.ThrowIfReadOnly();
        this.style = value;
      }
    }

    public ILayer Layer
    {
      get
      {
        return this.layer;
      }

      set
      {
        this.ThrowIfReadOnly();
        IsNotOfTypeConstraint.ThrowIfNotSatisfied(value, typeof(Layer));
        this.layer = value;
      }
    }

    public bool Equals(IfcObject other)
    {
      if (!base.Equals((IfcRoot)other))
      {
        return false;
      }

      return EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(object obj)
    {
      return this.Equals(obj as IfcObject);
    }

    public bool Equals(IIfcObject other)
    {
      return IfcObjectMetadata.AreEqual(this, other);
    }

    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    public IfcObject AsReadOnly()
    {
      this.MakeReadOnly();
      return this;
    }

    public IfcObject AsConstant()
    {
      this.MakeConstant();
      return this;
    }

    public IfcObject CreateWritableClone()
    {
      return new IfcObject(this);
    }

    static IfcObject()
    {
      EqualsBuilder = new EqualsBuilder<IfcObject>().Include(o => o.InstanceId).Include(o => o.TypeId).Compile();
      HashCodeBuilder = new HashCodeBuilder<IfcObject>().Include(o => o.InstanceId).Include(o => o.TypeId).Compile();
    }
  }
}
