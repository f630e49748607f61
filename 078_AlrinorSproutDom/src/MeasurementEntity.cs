using System;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom {
  [Serializable]
  [MetadataType(typeof(MeasurementMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public abstract class MeasurementEntity : Groupable, IMeasurement, IEquatable<MeasurementEntity> {
    #region Attributes
    [DataMember(Name = "dt")]
    private DateTime dateTime;  // Implements IMeasurement.DateTime

    [DataMember(Name = "f")]
    private MeasurementFlags measurementFlags;  // Implements IMeasurement.MeasurementFlags

    [DataMember(Name = "s")]
    private ISetup source;  // Implements IMeasurement.Source

    [DataMember(Name = "t")]
    private ISetup target;  // Implements IMeasurement.Target

    [DataMember(Name = "AR")]
    private IAdjustedMeasurementResult adjustedResult;  // Implements IMeasurement.AdjustedResult

    [DataMember(Name = "GPR")]
    private IGNSSProcessingMeasurementResult gNSSProcessingResult;  // Implements IMeasurement.GNSSProcessingResult
    #endregion Attributes

    #region Constructors
    /// <summary>
    /// Protected constructor.
    /// </summary>
    protected MeasurementEntity() {
    }

    /// <summary>
    /// Protected copy constructor. 
    /// </summary>
    protected MeasurementEntity(MeasurementEntity other) {
      CloneFrom(other);
    }
    #endregion Constructors

    #region Properties
    /// <summary>
    /// Date and time of the measurement.
    /// </summary>
    public DateTime DateTime {
      get {
        return dateTime;
      }
      set {
        ThrowIfReadOnly();
        dateTime = value;
      }
    }

    /// <summary>
    /// Measurement flags.
    /// </summary>
    public MeasurementFlags MeasurementFlags {
      get {
        return measurementFlags;
      }
      set {
        ThrowIfReadOnly();
        measurementFlags = value;
      }
    }

    /// <summary>
    /// Source component of measurement.
    /// </summary>
    public virtual ISetup Source {
      get {
        return source;
      }
      set {
        ThrowIfReadOnly();
        NotNullConstraint.ThrowIfNotSatisfied(value);
        source = value;
      }
    }
  
    /// <summary>
    /// Target component of measurement.
    /// </summary>
    public virtual ISetup Target {
      get {
        return target;
      }
      set {
        ThrowIfReadOnly();
        NotNullConstraint.ThrowIfNotSatisfied(value);
        target = value;
      }
    }

    /// <summary>
    /// Stores adjusted measurement result if it has been adjusted
    /// </summary>
    public IAdjustedMeasurementResult AdjustedResult {
      get {
        return adjustedResult;
      }
      set {
        ThrowIfReadOnly();
        adjustedResult = value;
      }
    }

    /// <summary>
    /// Store result of GNSS processing if it has been GNSS post processed
    /// </summary>
    public IGNSSProcessingMeasurementResult GNSSProcessingResult {
      get {
        return gNSSProcessingResult;
      }
      set {
        ThrowIfReadOnly();
        gNSSProcessingResult = value;
      }
    }
    #endregion Properties

    #region Equals
    /// <summary>
    /// Typesafe implementation of <see cref="object.Equals(object)" />.
    /// Two domain objects are equal, if all paths are valid and all their paths are equal.
    /// The definition of path equality is implemented in this.EqualsPath(other, path).
    /// </summary>
    /// <returns>
    /// <c>true</c>, if all paths are valid and path equality holds for all paths.
    /// Otherwise <c>false</c>.
    /// </returns>
    public Boolean Equals(MeasurementEntity other) {
      if (!base.Equals(other)) return false;
      return MeasurementEntity.EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// Implementation of <see cref="GetType().Equals(object)" />.
    /// Two domain objects are equal if <see cref="GetType().Equals(IDomainObject)" /> holds.
    /// </summary>
    public override Boolean Equals(object obj) {
      return Equals(obj as MeasurementEntity);
    }
    #endregion Equals

    #region IsValid
    public override Boolean IsValid {
      get {
        if(target != null && source != null
           && (MeasurementExtensions.TargetTechnicalPoint(this) == MeasurementExtensions.SourceTechnicalPoint(this)
               || Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(MeasurementExtensions.TargetTechnicalPoint(this), MeasurementExtensions.SourceTechnicalPoint(this))))
          return false;
        return base.IsValid;
      }
    }
    #endregion IsValid

    #region GetHashCode
    /// <summary>
    /// Implementation of <see cref="GetType().GetHashCode()" />.
    /// </summary>
    /// <returns>
    /// A 32-bit signed integer hash code.
    /// </returns>
    public override int GetHashCode() {
      return MeasurementEntity.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }
    #endregion GetHashCode

    /// <summary>
    /// Typesafe implementation of <see cref="object.Equals(object)" />.
    /// Two domain objects are equal, if all paths are valid and all their paths are equal.
    /// The definition of path equality is implemented in MeasurementMetadata.AreEqual(this, other).
    /// </summary>
    public Boolean Equals(IMeasurement other) {
      return MeasurementMetadata.AreEqual(this, other);
    }

    #region Equals paths
    private static EqualsBuilder<MeasurementEntity> EqualsBuilder;

    private static HashCodeBuilder<MeasurementEntity> HashCodeBuilder;

    static MeasurementEntity() {
      MeasurementEntity.EqualsBuilder = new EqualsBuilder<MeasurementEntity>().Include(x => x.DateTime);

      MeasurementEntity.HashCodeBuilder = new HashCodeBuilder<MeasurementEntity>().Include(x => x.DateTime);
    }
    #endregion Equals paths
  }
}
