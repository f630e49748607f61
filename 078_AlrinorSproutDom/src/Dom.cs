#pragma warning disable 1591
namespace Alrinor.Sprout.Dom {
  using Alrinor.Sprout.Dom.Properties;
  
  [System.Serializable()]
  [System.Diagnostics.DebuggerDisplay("{PointId}")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Alrinor.Sprout.Model.MetadataType(typeof(Alrinor.Sprout.Dom.AbstractPointMetadata))]
  public sealed partial class VirtualAbstractPoint : Alrinor.Sprout.Model.DomainObject, Alrinor.Sprout.Dom.IAbstractPoint, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<Alrinor.Sprout.Dom.IAbstractPoint>, System.IEquatable<Alrinor.Sprout.Dom.VirtualAbstractPoint> {

    [System.Runtime.Serialization.DataMember(Name="CI")]
    private System.Collections.Generic.List<Alrinor.Sprout.Dom.Coding.ICodeInstance> codeInstances;

    [System.Runtime.Serialization.DataMember(Name="L")]
    private Alrinor.Sprout.Dom.Features.ILayer layer;

    [System.Runtime.Serialization.DataMember(Name="ls")]
    private Alrinor.Sprout.Dom.Features.LayerSource layerSource;

    [System.Runtime.Serialization.DataMember(Name="pid")]
    private string pointId;

    #region Constructors
    static VirtualAbstractPoint() {
      VirtualAbstractPoint.EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.VirtualAbstractPoint>()
        .Include(point => point.PointId)
        .Include(point => point.LayerSource)
        .Compile();
      VirtualAbstractPoint.HashCodeBuilder = new Alrinor.Sprout.Utility.HashCodeBuilder<Alrinor.Sprout.Dom.VirtualAbstractPoint>()
        .Include(point => point.PointId)
        .Include(point => point.LayerSource)
        .Compile();
    }

    public VirtualAbstractPoint() {
    }

    #endregion Constructors
    #region Properties

    public System.Collections.Generic.List<Alrinor.Sprout.Dom.Coding.ICodeInstance> CodeInstances {
      get {
        return this.codeInstances;
      }
      set {
        this.ThrowIfReadOnly();
        this.codeInstances = value;
      }
    }

    public Alrinor.Sprout.Dom.Features.ILayer Layer {
      get {
        return this.layer;
      }
      set {
        this.ThrowIfReadOnly();
        Alrinor.Sprout.Model.Constraints.IsNotOfTypeConstraint.ThrowIfNotSatisfied(value, typeof(Alrinor.Sprout.Model.IConstant));
        this.layer = value;
      }
    }

    public Alrinor.Sprout.Dom.Features.LayerSource LayerSource {
      get {
        return this.layerSource;
      }
      set {
        this.ThrowIfReadOnly();
        this.layerSource = value;
      }
    }

    public override bool Equals(object obj) {
      return this.Equals(obj as VirtualAbstractPoint);
    }

    public bool Equals(VirtualAbstractPoint other) {
      if (other == null) {
        return false;
      }

      if (this.GetType() != other.GetType()) {
        return false;
      }

      return VirtualAbstractPoint.EqualsBuilder.AreEqual(this, other);
    }

    public bool Equals(Alrinor.Sprout.Dom.IAbstractPoint other) {
      return Alrinor.Sprout.Dom.AbstractPointMetadata.AreEqual(this, other);
    }

    private static Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.VirtualAbstractPoint> EqualsBuilder;

    public override int GetHashCode() {
      return VirtualAbstractPoint.HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
    }

    private static Alrinor.Sprout.Utility.HashCodeBuilder<Alrinor.Sprout.Dom.VirtualAbstractPoint> HashCodeBuilder;

    public Alrinor.Sprout.Dom.VirtualAbstractPoint AsReadOnly() {
      this.MakeReadOnly();
      return this;
    }

    public Alrinor.Sprout.Dom.VirtualAbstractPoint AsConstant() {
      this.MakeConstant();
      return this;
    }

    /// <summary>
    /// Creates a shallow clone of this instance.
    /// </summary>
    /// <returns>a shallow clone of this instance.</returns>
    public Alrinor.Sprout.Dom.VirtualAbstractPoint CreateWritableClone() {
      return new Alrinor.Sprout.Dom.VirtualAbstractPoint(this);
    }

    /// <summary>
    /// Initializes a new instance of the VirtualAbstractPoint class with the given PointId.
    /// </summary>
    public VirtualAbstractPoint(string pointId) { 
      if (string.IsNullOrEmpty(pointId)) {
        throw new System.ArgumentNullException(Resources.IDENTIFIER_NOT_NULL);
      }

      this.PointId = pointId;
    }

    /// <summary>
    /// Initializes a new instance of the VirtualAbstractPoint class with the given Layer.
    /// </summary>
    public VirtualAbstractPoint(Alrinor.Sprout.Dom.Features.ILayer layer) { 
      if (layer == null) {
        throw new System.ArgumentNullException(Resources.LAYER_NOT_NULL);
      }

      this.Layer = layer;
    }

    public string PointId {
      get {
        return this.pointId;
      }
      set {
        this.pointId = value;
      }
    }

    public override bool IsValid {
      get {
        if (this.Layer != null && !this.Layer.IsValid) {
          return false;
        }
        
        if (this.CodeInstances != null) {
          return System.Linq.Enumerable.All(this.CodeInstances, c => c.IsValid);
        }
        
        return true;
      }
    }
    #endregion Properties
  }
  [System.Serializable()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class AbstractPointMetadata : Alrinor.Sprout.Model.MetadataObject {

    #region Constructors

    #endregion Constructors
    #region Properties

    public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties {
      get {
        return Alrinor.Sprout.Dom.AbstractPointMetadata.properties.Value;
      }
    }

    private static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;

    /// <summary>
    /// Gets the CLR type the metadata object instance can be used with.
    /// </summary>
    public override System.Type DomType {
      get {
        return typeof(Alrinor.Sprout.Dom.AbstractPoint);
      }
    }

    /// <summary>
    /// Gets the CLR type the metadata object instance can be used with.
    /// </summary>
    public override System.Type InterfaceType {
      get {
        return typeof(Alrinor.Sprout.Dom.IAbstractPoint);
      }
    }

    /// <summary>
    /// Gets the CLR type the metadata object instance can be used with.
    /// </summary>
    public override System.Type BareType {
      get {
        return typeof(Alrinor.Sprout.Dom.VirtualAbstractPoint);
      }
    }

    /// <summary>
    /// Compares the values of the given objects.
    /// </summary>
    /// <param name="a">The first object.</param>
    /// <param name="b">The second object.</param>
    /// <returns>True, if equal, false otherwise.</returns>
    public static bool AreEqual(Alrinor.Sprout.Dom.IAbstractPoint a, Alrinor.Sprout.Dom.IAbstractPoint b) {
      return Alrinor.Sprout.Dom.AbstractPointMetadata.EqualsBuilder.AreInterfaceEqual(a, b);
    }

    private static Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.IAbstractPoint> EqualsBuilder;

    static AbstractPointMetadata()
    {
        properties = new System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
        EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.IAbstractPoint>().Include(a => a.PointId).Include(a => a.CodeInstances).Include(a => a.Layer).Include(a => a.LayerSource).Compile();
    }

    public override bool AreInterfaceEqual(object a, object b) {
      return Alrinor.Sprout.Dom.AbstractPointMetadata.AreEqual(a as Alrinor.Sprout.Dom.IAbstractPoint, b as Alrinor.Sprout.Dom.IAbstractPoint);
    }

    #region Static functions

    private static System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties() {
      System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> dictionary = new System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>();
      dictionary.Add("PointId", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.IAbstractPoint, string>("PointId", null, new Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>(new Alrinor.Sprout.Model.Constraints.ICheckableConstraint<string>[] {
                new Alrinor.Sprout.Model.Constraints.NotNullConstraint()}), Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false));
      dictionary.Add("CodeInstances", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.IAbstractPoint, System.Collections.Generic.List<Alrinor.Sprout.Dom.Coding.ICodeInstance>>("CodeInstances", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Collections.Generic.List<Alrinor.Sprout.Dom.Coding.ICodeInstance>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Collections.Generic.List<Alrinor.Sprout.Dom.Coding.ICodeInstance>>.Empty, false));
      dictionary.Add("Layer", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.IAbstractPoint, Alrinor.Sprout.Dom.Features.ILayer>("Layer", null, new Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Features.ILayer>(new Alrinor.Sprout.Model.Constraints.ICheckableConstraint<Alrinor.Sprout.Dom.Features.ILayer>[] {
                new Alrinor.Sprout.Model.Constraints.IsNotOfTypeConstraint(typeof(Alrinor.Sprout.Model.IConstant))}), Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Features.ILayer>.Empty, false));
      dictionary.Add("LayerSource", new Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.IAbstractPoint, Alrinor.Sprout.Dom.Features.LayerSource>("LayerSource", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Features.LayerSource>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Features.LayerSource>.Empty, false));
      return dictionary;
    }

    /// <summary>
    /// Compares the values of the given objects.
    /// </summary>
    /// <param name="a">The first object.</param>
    /// <param name="b">The second object.</param>
    /// <returns>True, if equal and not <c>null</c> (or <c>null.IsEmpty</c>), false otherwise.</returns>
    public static bool AreEqualAndNotNullOrEmpty(Alrinor.Sprout.Dom.IAbstractPoint a, Alrinor.Sprout.Dom.IAbstractPoint b) {
      if (object.ReferenceEquals(a, b)) {
        return true;
      }   
      
      if (a == null || string.IsNullOrEmpty(a.PointId)) {
        return false;
      }
      
      return Alrinor.Sprout.Dom.AbstractPointMetadata.AreEqual(a, b);
    }

    #endregion Static functions
    #endregion Properties
  }
}
#pragma warning restore 1591
