using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using GPSTime = Alrinor.Sprout.Math.Units.GPSTime;
using TimeSpan = System.TimeSpan;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Gnss {
  /// <summary>
  /// Root structure of the exclusion window object.
  /// </summary>
  /// <seealso cref="System.IEquatable{T}" />
  /// <scope>api</scope>
  [Serializable]
  public struct GNSSExclusionWindow : IEquatable<GNSSExclusionWindow> {
    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSExclusionWindow" /> struct.
    /// </summary>
    /// <param name="epoch">The start time of the exclusion window.</param>
    /// <param name="valitity">The validity of exclusion window.</param>
    public GNSSExclusionWindow(GPSTime epoch, TimeSpan valitity) {
      this.StartEpoch = epoch;
      this.Validity = valitity;
    }

    /// <summary>
    /// The start time of the exclusion window.
    /// </summary>
    [DataMember(Name = "e")]
    public readonly GPSTime StartEpoch;

    /// <summary>
    /// The validity of exclusion window.
    /// </summary>
    [DataMember(Name = "v")]
    public readonly TimeSpan Validity;

    /// <summary>
    /// The end time of the exclusion window.
    /// </summary>
    public GPSTime EndEpoch {
      get {
        return StartEpoch + Validity;
      }
    }

    #region IEquatable<GNSSExclusionWindow> Members

    /// <summary>
    /// Compares this GNSSExclusionWindow to another GNSSExclusionWindow.
    /// </summary>
    /// <param name="other">The GNSSExclusionWindow to compare to.</param>
    /// <returns>Whether or not the GNSSExclusionWindows are equal.</returns>
    public bool Equals(GNSSExclusionWindow other) {
      if (ReferenceEquals(StartEpoch, other.StartEpoch)) {
        return Validity == other.Validity;
      }
      return StartEpoch != null && StartEpoch.Equals(other.StartEpoch) && Validity == other.Validity;
    }
    #endregion

    /// <summary>
    /// Compares this GNSSExclusionWindow to another object.
    /// </summary>
    /// <param name="obj">The object to compare to.</param>
    /// <returns>Whether or not the objects are equal.</returns>
    public override bool Equals(object obj) {
      if (obj is GNSSExclusionWindow) {
        return Equals((GNSSExclusionWindow) obj);
      }
      return false;
    }

    /// <summary>
    /// Computes a unique hash value for this instance.
    /// </summary>
    /// <returns>
    /// An integer hash value (attention: this is NOT a "non-negative hashcode" as forced by Java/.NET_framework).
    /// </returns>
    public override int GetHashCode() {
      return (StartEpoch != null ? StartEpoch.GetHashCode() : 0) + 17 * Validity.GetHashCode();
    }
  }
}

namespace Alrinor.Sprout.Dom.Gnss {
  using System;
  using System.CodeDom.Compiler;
  using System.Runtime.Serialization;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;


  /// <summary>
  /// Mutable implementation of <see cref="IGNSSProcessingMeasurementResult"/>.
  /// </summary>
  /// <scope>api</scope>
  [Serializable]
  [MetadataType(typeof(GNSSProcessingMeasurementResultMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GNSSProcessingMeasurementResult : DomainObject, IGNSSProcessingMeasurementResult, IMetadataProvider, IEquatable<IGNSSProcessingMeasurementResult>, IEquatable<GNSSProcessingMeasurementResult> {
    #region Constructors

    /// <summary>
    /// Initializes a new, empty instance of the <see cref="GNSSProcessingMeasurementResult"/> class.
    /// </summary>
    public GNSSProcessingMeasurementResult() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSProcessingMeasurementResult"/> class,
    /// which is a deep copy of an existing (writable or read-only) instance.
    /// </summary>
    /// <param name="other">
    /// An instance of a type that implements the <see cref="IGNSSProcessingMeasurementResult"/> interface.
    /// </param>
    public GNSSProcessingMeasurementResult(GNSSProcessingMeasurementResult other) {
      CloneFrom(other);
    }
    #endregion // Constructors

    private static EqualsBuilder<GNSSProcessingMeasurementResult> EqualsBuilder;
    private static HashCodeBuilder<GNSSProcessingMeasurementResult> HashCodeBuilder;

    #region Fields

    [DataMember(Name = "r")]
    private string result;

    [DataMember(Name = "pi")]
    private int positionId;

    [DataMember(Name = "rtk")]
    private IGNSSBaseline rtkBaseline;
    #endregion // Fields

    #region Properties

    /// <summary>
    /// Gets or sets the result of automated measurement processing (e.g. NA, X, P).
    /// </summary>
    public string Result {
      get {
        return this.result;
      }

      set {
        ThrowIfReadOnly();
        this.result = value;
      }
    }

    /// <summary>
    /// Gets or sets the Id of the position reference calculation.
    /// </summary>
    public int PositionId {
      get {
        return this.positionId;
      }

      set {
        ThrowIfReadOnly();
        this.positionId = value;
      }
    }

    /// <summary>
    /// Gets or sets the RTK base line measurement(when applicable)
    /// </summary>
    public IGNSSBaseline RtkBaseline {
      get {
        return this.rtkBaseline;
      }

      set {
        ThrowIfReadOnly();
        this.rtkBaseline = value;
      }
    }
    #endregion // Properties

    #region Methods

    #region Equals and GetHashCode implementation

    /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
    /// <returns>True if the current object is equal to the other parameter; otherwise, false.</returns>
    /// <param name="other">An object to compare with this object.</param>
    public bool Equals(GNSSProcessingMeasurementResult other) {
      if (ReferenceEquals(other, null))
        return false;

      if (this.GetType() != other.GetType())
        return false;

      return EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>Determines whether the specified object is equal to the current object.</summary>
    /// <returns>True if the specified object is equal to the current object; otherwise, false.</returns>
    /// <param name="obj">The object to compare with the current object. </param>
    public override bool Equals(object obj) {
      return this.Equals(obj as GNSSProcessingMeasurementResult);
    }

    /// <summary>
    /// Determines whether the specified <see cref="IGNSSProcessingMeasurementResult"/> is equal to the current object.
    /// </summary>
    /// <returns>
    /// True if the specified <see cref="IGNSSProcessingMeasurementResult"/> is equal to the current object; otherwise, false.
    /// </returns>
    /// <param name="other">The <see cref="IGNSSProcessingMeasurementResult"/> to compare with the current object.</param>
    public bool Equals(IGNSSProcessingMeasurementResult other) {
      return GNSSProcessingMeasurementResultMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="GNSSProcessingMeasurementResult"/>.
    /// </returns>
    public override int GetHashCode() {
      return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
    }
    #endregion // Equals and GetHashCode implementation

    #region AsReadOnly and AsConstant implementation

    /// <summary>
    /// Puts this instance and its sub-object graph into read-only mode.
    /// </summary>
    /// <returns>Returns itself.</returns>
    public GNSSProcessingMeasurementResult AsReadOnly() {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Puts this instance and its sub-object graph into read-only mode.
    /// Once an object is put into constant mode it can not exit that mode.
    /// </summary>
    /// <returns>Returns itself.</returns>
    public GNSSProcessingMeasurementResult AsConstant() {
      MakeConstant();
      return this;
    }
    #endregion // AsReadOnly and AsConstant implementation

    #region CreateWritableClone implementation

    /// <summary>
    /// Creates a deep copy of the current instance as an object that is writable.
    /// </summary>
    /// <returns>
    /// A deep copy of the current instance.
    /// Never <c>null</c>.
    /// </returns>
    public GNSSProcessingMeasurementResult CreateWritableClone() {
      return new GNSSProcessingMeasurementResult(this);
    }
    #endregion // CreateWritableClone implementation
    #endregion // Methods
    static GNSSProcessingMeasurementResult() {
      EqualsBuilder = new EqualsBuilder<GNSSProcessingMeasurementResult>().Compile();
      HashCodeBuilder = new HashCodeBuilder<GNSSProcessingMeasurementResult>().Compile();
    }
  }
}

namespace Alrinor.Sprout.Dom.Gnss {
  using System;
  using System.Collections.Generic;
  using System.CodeDom.Compiler;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;

  /// <summary>
  /// Meta-data implementation for <see cref="IGNSSProcessingMeasurementResult"/>.
  /// </summary>
  /// <scope>api</scope>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GNSSProcessingMeasurementResultMetadata : MetadataObject {

    // Backing field for Properties
    private static System.Lazy<IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;
    private static EqualsBuilder<IGNSSProcessingMeasurementResult> EqualsBuilder;
    static GNSSProcessingMeasurementResultMetadata() {
      EqualsBuilder = new EqualsBuilder<IGNSSProcessingMeasurementResult>().Compile();
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    }

    /// <summary>
    /// A read-only dictionary of PropertyMetadata objects that define this type instance.
    /// </summary>
    public override IDictionary<string, IPropertyMetadata> Properties {
      get {
        return properties.Value;
      }
    }

    /// <summary>
    /// Gets the type this meta data object defines metadata for.
    /// This type derives either from the type <c>IDomainObject</c> or the interface <c>IDomainObject</c>.
    /// </summary>
    public override Type DomType {
      get {
        return typeof(GNSSProcessingMeasurementResult);
      }
    }

    /// <summary>
    /// Gets the interface type that corresponds to <see cref="DomainObject"/>.
    /// This corresponds to the type of the properties related to this meta data object.
    /// </summary>
    public override Type InterfaceType {
      get {
        return typeof(IGNSSProcessingMeasurementResult);
      }
    }

    /// <summary>
    /// Checks whether two instances of type <see cref="IGNSSProcessingMeasurementResult"/> represent the same domain value.
    /// </summary>
    /// <param name="a">The first instance to compare.</param>
    /// <param name="b">The second instance to compare.</param>
    /// <returns><c>true</c> if the two instances are considered equal, <c>false</c> otherwise.</returns>
    public static bool AreEqual(IGNSSProcessingMeasurementResult a, IGNSSProcessingMeasurementResult b) {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <inheritedoc />
    public override bool AreInterfaceEqual(object a, object b) {
      return AreEqual(a as IGNSSProcessingMeasurementResult, b as IGNSSProcessingMeasurementResult);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties() {
      return new Dictionary<string, IPropertyMetadata> { { @"Result", new PropertyMetadata<IGNSSProcessingMeasurementResult, System.String>(@"Result", measure: null, checkedConstraints: CheckedConstraints<System.String>.Empty, enforcedConstraints: EnforcedConstraints<System.String>.Empty) }, { @"PositionId", new PropertyMetadata<IGNSSProcessingMeasurementResult, System.Int32>(@"PositionId", measure: null, checkedConstraints: CheckedConstraints<System.Int32>.Empty, enforcedConstraints: EnforcedConstraints<System.Int32>.Empty) }, { @"RtkBaseline", new PropertyMetadata<IGNSSProcessingMeasurementResult, IGNSSBaseline>(@"RtkBaseline", measure: null, checkedConstraints: CheckedConstraints<IGNSSBaseline>.Empty, enforcedConstraints: EnforcedConstraints<IGNSSBaseline>.Empty) } };
    }
  }
}

namespace Alrinor.Sprout.Dom.Gnss {

  using System;
  using System.Collections.Generic;
  using System.CodeDom.Compiler;
  using System.Runtime.CompilerServices;
  using System.Runtime.Serialization;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Math;

  /// <summary>
  /// Mutable implementation of <see cref="IGNSSProcessingPointResult"/>.
  /// </summary>
  /// <scope>api</scope>
  [Serializable]
  [MetadataType(typeof(GNSSProcessingPointResultMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GNSSProcessingPointResult : DomainObject, IGNSSProcessingPointResult, IMetadataProvider, IEquatable<IGNSSProcessingPointResult>, IEquatable<GNSSProcessingPointResult> {
    #region Constructors

    /// <summary>
    /// Initializes a new, empty instance of the <see cref="GNSSProcessingPointResult"/> class.
    /// </summary>
    public GNSSProcessingPointResult() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GNSSProcessingPointResult"/> class,
    /// which is a deep copy of an existing (writable or read-only) instance.
    /// </summary>
    /// <param name="other">
    /// An instance of a type that implements the <see cref="IGNSSProcessingPointResult"/> interface.
    /// </param>
    public GNSSProcessingPointResult(GNSSProcessingPointResult other) {
      CloneFrom(other);
    }
    #endregion // Constructors

    #region Fields

    private static EqualsBuilder<GNSSProcessingPointResult> EqualsBuilder;
    private static HashCodeBuilder<GNSSProcessingPointResult> HashCodeBuilder;

    [DataMember(Name = "r")]
    private string result;

    [DataMember(Name = "pi")]
    private int positionId;
    #endregion // Fields

    #region Properties

    /// <summary>
    /// Gets or sets the result of automated measurement processing (e.g. NA, X, P).
    /// </summary>
    public string Result {
      get {
        return this.result;
      }

      set {
        ThrowIfReadOnly();
        this.result = value;
      }
    }

    /// <summary>
    /// Gets or sets the Id of the position reference calculation.
    /// </summary>
    public int PositionId {
      get {
        return this.positionId;
      }

      set {
        ThrowIfReadOnly();
        this.positionId = value;
      }
    }
    #endregion // Properties

    #region Methods

    #region Equals and GetHashCode implementation

    /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
    /// <returns>True if the current object is equal to the other parameter; otherwise, false.</returns>
    /// <param name="other">An object to compare with this object.</param>
    public bool Equals(GNSSProcessingPointResult other) {
      if (ReferenceEquals(other, null))
        return false;

      if (other.GetType() != this.GetType())
        return false;

      return EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>Determines whether the specified object is equal to the current object.</summary>
    /// <returns>True if the specified object is equal to the current object; otherwise, false.</returns>
    /// <param name="obj">The object to compare with the current object. </param>
    public override bool Equals(object obj) {
      return this.Equals(obj as GNSSProcessingPointResult);
    }

    /// <summary>
    /// Determines whether the specified <see cref="IGNSSProcessingPointResult"/> is equal to the current object.
    /// </summary>
    /// <returns>
    /// True if the specified <see cref="IGNSSProcessingPointResult"/> is equal to the current object; otherwise, false.
    /// </returns>
    /// <param name="other">The <see cref="IGNSSProcessingPointResult"/> to compare with the current object.</param>
    public bool Equals(IGNSSProcessingPointResult other) {
      return GNSSProcessingPointResultMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="GNSSProcessingPointResult"/>.
    /// </returns>
    public override int GetHashCode() {
      return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
    }
    #endregion // Equals and GetHashCode implementation

    #region AsReadOnly and AsConstant implementation

    /// <summary>
    /// Puts this instance and its sub-object graph into read-only mode.
    /// </summary>
    /// <returns>Returns itself.</returns>
    public GNSSProcessingPointResult AsReadOnly() {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Puts this instance and its sub-object graph into read-only mode.
    /// Once an object is put into constant mode it can not exit that mode.
    /// </summary>
    /// <returns>Returns itself.</returns>
    public GNSSProcessingPointResult AsConstant() {
      MakeConstant();
      return this;
    }
    #endregion // AsReadOnly and AsConstant implementation

    #region CreateWritableClone implementation

    /// <summary>
    /// Creates a deep copy of the current instance as an object that is writable.
    /// </summary>
    /// <returns>
    /// A deep copy of the current instance.
    /// Never <c>null</c>.
    /// </returns>
    public GNSSProcessingPointResult CreateWritableClone() {
      return new GNSSProcessingPointResult(this);
    }
    #endregion // CreateWritableClone implementation
    #endregion // Methods
    static GNSSProcessingPointResult() {
      EqualsBuilder = new EqualsBuilder<GNSSProcessingPointResult>().Compile();
      HashCodeBuilder = new HashCodeBuilder<GNSSProcessingPointResult>().Compile();
    }

  }
}

namespace Alrinor.Sprout.Dom.Gnss {

  using System;
  using System.Collections.Generic;
  using System.CodeDom.Compiler;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;

  /// <summary>
  /// Meta-data implementation for <see cref="IGNSSProcessingPointResult"/>.
  /// </summary>
  /// <scope>api</scope>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GNSSProcessingPointResultMetadata : MetadataObject {

    // Backing field for Properties
    private static System.Lazy<IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;
    private static EqualsBuilder<IGNSSProcessingPointResult> EqualsBuilder;
    static GNSSProcessingPointResultMetadata() {
      EqualsBuilder = new EqualsBuilder<IGNSSProcessingPointResult>().Compile();
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    }

    /// <summary>
    /// A read-only dictionary of PropertyMetadata objects that define this type instance.
    /// </summary>
    public override IDictionary<string, IPropertyMetadata> Properties {
      get {
        return properties.Value;
      }
    }

    /// <summary>
    /// Gets the type this meta data object defines metadata for.
    /// This type derives either from the type <c>IDomainObject</c> or the interface <c>IDomainObject</c>.
    /// </summary>
    public override Type DomType {
      get {
        return typeof(GNSSProcessingPointResult);
      }
    }

    /// <summary>
    /// Gets the interface type that corresponds to <see cref="DomainObject"/>.
    /// This corresponds to the type of the properties related to this meta data object.
    /// </summary>
    public override Type InterfaceType {
      get {
        return typeof(IGNSSProcessingPointResult);
      }
    }

    /// <summary>
    /// Checks whether two instances of type <see cref="IGNSSProcessingPointResult"/> represent the same domain value.
    /// </summary>
    /// <param name="a">The first instance to compare.</param>
    /// <param name="b">The second instance to compare.</param>
    /// <returns><c>true</c> if the two instances are considered equal, <c>false</c> otherwise.</returns>
    public static bool AreEqual(IGNSSProcessingPointResult a, IGNSSProcessingPointResult b) {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <inheritedoc />
    public override bool AreInterfaceEqual(object a, object b) {
      return AreEqual(a as IGNSSProcessingPointResult, b as IGNSSProcessingPointResult);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties() {
      return new Dictionary<string, IPropertyMetadata> { { @"Result", new PropertyMetadata<IGNSSProcessingPointResult, System.String>(@"Result", measure: null, checkedConstraints: CheckedConstraints<System.String>.Empty, enforcedConstraints: EnforcedConstraints<System.String>.Empty) }, { @"PositionId", new PropertyMetadata<IGNSSProcessingPointResult, System.Int32>(@"PositionId", measure: null, checkedConstraints: CheckedConstraints<System.Int32>.Empty, enforcedConstraints: EnforcedConstraints<System.Int32>.Empty) } };
    }
  }
}
