#pragma warning disable 1591
#pragma warning disable 1587
namespace Alrinor.Sprout.Dom {
  using System;
  using System.Collections.Generic;
  using System.CodeDom.Compiler;
  using System.Diagnostics;
  using System.Runtime.Serialization;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Dom.Features;
  using Alrinor.Sprout.Dom.Coding;
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [DebuggerDisplay("{PointId}")]
  [MetadataType(typeof(AbstractPointMetadata))]
  public sealed class AbstractPoint
  : Entity, IContainsLayer, IAbstractPoint, IMetadataProvider, IEquatable<IAbstractPoint>, IEquatable<AbstractPoint> {
    private static readonly EqualsBuilder<AbstractPoint> EqualsBuilder;
    private static readonly HashCodeBuilder<AbstractPoint> HashCodeBuilder;
    [DataMember(Name="pid")]
    #pragma warning disable 169
    private string pointId;
    #pragma warning restore 169
    [DataMember(Name="CI")]
    #pragma warning disable 169
    private List<ICodeInstance> codeInstances;
    #pragma warning restore 169
    [DataMember(Name="L")]
    #pragma warning disable 169
    private ILayer layer;
    #pragma warning restore 169
    [DataMember(Name="ls")]
    #pragma warning disable 169
    private LayerSource layerSource;
    #pragma warning restore 169
    public AbstractPoint(string pointId) {
      if (String.IsNullOrEmpty(pointId)) {
        throw new ArgumentNullException(Snippets.GetMessageMandatory());
      }
      #pragma warning disable 618
      this.PointId = pointId;
      #pragma warning restore 618
    }

    public AbstractPoint(IAbstractPoint abstractPoint) {
      if (abstractPoint == null) {
        throw new ArgumentNullException(Snippets.GetMessageMandatory());
      }
      if (String.IsNullOrEmpty(abstractPoint.PointId)) {
        throw new ArgumentException(Snippets.GetMessageCannotBeEmpty(), Snippets.GetMessageMandatory());
      }
      this.PointId = (string)abstractPoint.PointId;
      this.Layer = (ILayer)abstractPoint.Layer;
      this.LayerSource = abstractPoint.LayerSource;
      this.CodeInstances = abstractPoint.CodeInstances;
    }

    public AbstractPoint() {}
    public AbstractPoint(AbstractPoint other) {
      this.CloneFrom(other);
    }
    #pragma warning restore 1591

    /// <summary>
    /// Gets or set point identifier
    /// </summary>
    public string PointId {
      get {
        return pointId;
      }
      set {
        this.ThrowIfReadOnly();
        NotNullConstraint.ThrowIfNotSatisfied(value);
        pointId = value;
      }
    }

    /// <summary>
    /// Gets or set the code instances
    /// </summary>
    public List<ICodeInstance> CodeInstances {
      get {
        return codeInstances;
      }
      set {
        this.ThrowIfReadOnly();
        codeInstances = value;
      }
    }

    /// <summary>
    /// Gets or set the linked layer
    /// </summary>
    public ILayer Layer {
      get {
        return layer;
      }
      set {
        this.ThrowIfReadOnly();
        IsNotOfTypeConstraint.ThrowIfNotSatisfied(value, typeof(Alrinor.Sprout.Model.IConstant));
        layer = value;
      }
    }

    /// <summary>
    /// Gets or set the layer source
    /// </summary>
    public LayerSource LayerSource {
      get {
        return layerSource;
      }
      set {
        this.ThrowIfReadOnly();
        layerSource = value;
      }
    }

    #pragma warning disable 1591
    #pragma warning disable 0612
    #pragma warning disable 0618
    public bool Equals(AbstractPoint other) {
      if (base.Equals((Entity)other)) {
        return EqualsBuilder.AreEqual(this, other);
      }
      return false;
    }
    public override bool Equals(object obj) {
      return Equals(obj as AbstractPoint);
    }
    public bool Equals(IAbstractPoint other) {
      return AbstractPointMetadata.AreEqual(this, other);
    }
    public override int GetHashCode() {
      return AbstractPoint.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }
    #pragma warning restore 0612
    #pragma warning restore 0618
    static AbstractPoint() {
      HashCodeBuilder<AbstractPoint> hashCodeBuilder = new HashCodeBuilder<AbstractPoint>();
      hashCodeBuilder = hashCodeBuilder.Include<string>(item => item.PointId);
      hashCodeBuilder = hashCodeBuilder.Include<LayerSource>(item => item.LayerSource);
      AbstractPoint.HashCodeBuilder = hashCodeBuilder.Compile();
      EqualsBuilder<AbstractPoint> equalsBuilder = new EqualsBuilder<AbstractPoint>();
      equalsBuilder = equalsBuilder.Include<string>(item => item.PointId);
      equalsBuilder = equalsBuilder.Include<LayerSource>(item => item.LayerSource);
      AbstractPoint.EqualsBuilder = equalsBuilder.Compile();
    }
    #pragma warning restore 1591
    #pragma warning disable 1591
    #region ReadOnly POCO Support
    public AbstractPoint AsReadOnly() {
      this.MakeReadOnly();
      return this;
    }
    #endregion
    #region Constant POCO Support
    public AbstractPoint AsConstant() {
      this.MakeConstant();
      return this;
    }
    #endregion
    #region Writable POCO Support

    public AbstractPoint CreateWritableClone() {
      return new AbstractPoint(this);
    }
    #endregion
    #pragma warning restore 1591
  }
}
#pragma warning restore 1587
#pragma warning restore 1591
