#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss {
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable()]
  [MetadataType(typeof(GNSSChainMetadata))]
  public sealed class GNSSChain : Groupable, IGNSSChain  {
    /// <summary>
    /// Value object comparer that compares objects based on their component object values.
    /// </summary>
    private static readonly EqualsBuilder<GNSSChain> EqualsBuilder;

    /// <summary>
    /// Value object hash code generator that computes hash codes based on the hash codes of specifc component objects.
    /// </summary>
    private static readonly HashCodeBuilder<GNSSChain> HashCodeBuilder;

    [DataMember(Name = "ck")]
    private GNSSChainKind chainKind;

    [DataMember(Name = "T")]
    private IGNSSTrack track;

    [DataMember(Name = "R")]
    private IGNSSInstrumentSetup reference;

    [DataMember(Name = "P")]
    private List<IGNSSMeasurement> positions;

    static GNSSChain() {
      EqualsBuilder = new EqualsBuilder<GNSSChain>()
        .Include(c => c.ChainKind)
        .Include(c => c.Track)
        .Include(c => c.Reference)
        .Compile();

      HashCodeBuilder = new HashCodeBuilder<GNSSChain>()
        .Include(c => c.ChainKind)
        .Include(c => c.Track)
        .Include(c => c.Reference)
        .Compile();

    }

    /// <summary>
    /// Initializes a new instance of the GNSSChain class.
    /// </summary>
    public GNSSChain() {
      this.positions = new List<IGNSSMeasurement>();      
    }

    /// <summary>
    /// Initializes a new instance of the GNSSChain class based on another GNSSChain.
    /// </summary>
    /// <param name="other">The GNSSChain to copy.</param>
    public GNSSChain(GNSSChain other) {
      this.positions = new List<IGNSSMeasurement>();      
      this.CloneFrom(other);
    }

        
    /// <summary>
    /// Gets or sets the ChainKind property.
    /// </summary>
    public GNSSChainKind ChainKind {
      get {
        return this.chainKind;
      }
      set {
        this.ThrowIfReadOnly();
        this.chainKind = value;      
      }
    }
    /// <summary>
    /// Gets or sets the Track property.
    /// </summary>
    public IGNSSTrack Track {
      get {
        return this.track;
      }
      set {
        this.ThrowIfReadOnly();
        this.track = value;      
      }
    }
    /// <summary>
    /// Gets or sets the Reference property.
    /// </summary>
    public IGNSSInstrumentSetup Reference {
      get {
        return this.reference;
      }
      set {
        this.ThrowIfReadOnly();
        this.reference = value;      
      }
    }

    /// <summary>
    /// Gets the Positions property.
    /// </summary>
    public List<IGNSSMeasurement> Positions {
      get {
        return this.positions;
      }
      private set {
        this.ThrowIfReadOnly();
        this.positions = value;      
      }
    }
    /// <summary>
    /// Determines whether the specified instance is equal to this instance.
    /// </summary>
    /// <param name="other">The GNSSChain object to compare.</param>
    public bool Equals(GNSSChain other) {
      return base.Equals(other) &&
        EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// Determines whether the specified object is equal to this instance.
    /// </summary>
    /// <param name="obj">The object to compare.</param>
    public override bool Equals(object obj) {
      return this.Equals(obj as GNSSChain);
    }
    /// <summary>
    /// Determines whether the specified instance is equal to this instance.
    /// </summary>
    /// <param name="other">The IGNSSChain object to compare.</param>
    public bool Equals(IGNSSChain other) {
      return GNSSChainMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    public override int GetHashCode() {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    /// <summary>
    /// Returns a read-only version of this instance.
    /// </summary>
    public GNSSChain AsReadOnly() {
      this.MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Returns a thread safe read-only version of this instance.
    /// </summary>
    public GNSSChain AsConstant() {
      this.MakeConstant();
      return this;
    }

    /// <summary>
    /// Creates a writable clone of this instance.
    /// </summary>
    public GNSSChain CreateWritableClone() {
      return new GNSSChain(this);
    }
  }

    /// <summary>
  /// Stores the metadata for the GNSSChain type.
  /// </summary>
  [Serializable()]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GNSSChainMetadata : MetadataObject  {
    /// <summary>
    /// Value object comparer that compares objects based on their component object values.
    /// </summary>
    private static readonly EqualsBuilder<IGNSSChain> EqualsBuilder;

    static GNSSChainMetadata() {
      EqualsBuilder = new EqualsBuilder<IGNSSChain>()
        .Include(m => m.ChainKind)
        .Include(m => m.Track)
        .Include(m => m.Reference)
        .Compile();
      properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
    }

    private static Lazy<IDictionary<String, IPropertyMetadata>> properties;

    /// <summary>
    /// Gets a mapping from property names to property metadata.
    /// </summary>
    public override IDictionary<String, IPropertyMetadata> Properties {
      get {
        return properties.Value;
      }
    }

    /// <summary>
    /// Indicates the type of the domain object.
    /// </summary>
    public override Type DomType {
      get { return typeof(GNSSChain); }
    }

    /// <summary>
    /// Indicates the type of the interface for domain objects.
    /// </summary>
    public override Type InterfaceType {
      get { return typeof(IGNSSChain); }
    }
    /// <summary>
    /// Determines whether two instances of IGNSSChain are equal.
    /// </summary>
    /// <param name="a">The first object to compare.</param>
    /// <param name="b">The second object to compare.</param>
    public static bool AreEqual(IGNSSChain a, IGNSSChain b) {
      return EqualsBuilder.AreInterfaceEqual(a, b)
        && GroupableMetadata.AreEqual(a, b);
    }

    /// <summary>
    /// Determines whether two objects are equal.
    /// </summary>
    /// <param name="a">The first object to compare.</param>
    /// <param name="b">The second object to compare.</param>
    public override bool AreInterfaceEqual(Object a, Object b) {
      return GNSSChainMetadata.AreEqual(a as IGNSSChain, b as IGNSSChain);
    }

    /// <summary>
    /// Initializes the property metadata.
    /// </summary>
    private static Dictionary<string, IPropertyMetadata> CreateProperties() {
      var properties = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IGroupable)));
      properties["ChainKind"] = new PropertyMetadata<IGNSSChain, GNSSChainKind>("ChainKind", null, CheckedConstraints<GNSSChainKind>.Empty, EnforcedConstraints<GNSSChainKind>.Empty, false);
      properties["Track"] = new PropertyMetadata<IGNSSChain, IGNSSTrack>("Track", null, CheckedConstraints<IGNSSTrack>.Empty, EnforcedConstraints<IGNSSTrack>.Empty, false);
      properties["Reference"] = new PropertyMetadata<IGNSSChain, IGNSSInstrumentSetup>("Reference", null, CheckedConstraints<IGNSSInstrumentSetup>.Empty, EnforcedConstraints<IGNSSInstrumentSetup>.Empty, false);
      properties["Positions"] = new PropertyMetadata<IGNSSChain, List<IGNSSMeasurement>>("Positions", null, CheckedConstraints<List<IGNSSMeasurement>>.Empty, EnforcedConstraints<List<IGNSSMeasurement>>.Empty, false);
      return properties;
    }

    public GNSSChainMetadata() {
    }
  }
}
