using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level {
  [Serializable]
  [MetadataType(typeof(LevelStaffCorrectionMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class LevelStaffCorrection : DomainObject, ILevelStaffCorrection, IMetadataProvider, IEquatable<ILevelStaffCorrection>, IEquatable<LevelStaffCorrection> {
    private static EqualsBuilder<LevelStaffCorrection> EqualsBuilder;
    private static HashCodeBuilder<LevelStaffCorrection> HashCodeBuilder;

    [DataMember(Name = "ec")]
    private double expansionCoefficient = double.NaN;

    [DataMember(Name = "mt")]
    private double temperature = double.NaN;

    [DataMember(Name = "ct")]
    private double calibrationTemperature = double.NaN;

    public LevelStaffCorrection() {
    }

    public LevelStaffCorrection(LevelStaffCorrection other) {
      CloneFrom(other);
    }

    /// <inheritdoc/>
    public double ExpansionCoefficient {
      get { return expansionCoefficient; }
      set {
        ThrowIfReadOnly();
        IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied(value, 0.1);
        IsLessEqualConstraint<double>.ThrowIfNotSatisfied(value, 50d);
        PositiveConstraint<double>.ThrowIfNotSatisfied(value);
        expansionCoefficient = value;
      }
    }

    /// <inheritdoc/>
    public double Temperature {
      get { return temperature; }
      set {
        ThrowIfReadOnly();
        IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied(value, 243.15);
        IsLessEqualConstraint<double>.ThrowIfNotSatisfied(value, 333.15);
        temperature = value;
      }
    }

    /// <inheritdoc/>
    public double CalibrationTemperature {
      get { return calibrationTemperature; }
      set {
        ThrowIfReadOnly();
        IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied(value, 243.15);
        IsLessEqualConstraint<double>.ThrowIfNotSatisfied(value, 333.15);
        calibrationTemperature = value;
      }
    }

    /// <inheritdoc/>
    public bool Equals(LevelStaffCorrection other) {
      if (other == null) return false;
      if (!GetType().Equals(other.GetType())) return false;
      return EqualsBuilder.AreEqual(this, other);
    }

    /// <inheritdoc/>
    public override bool Equals(object obj) {
      return Equals(obj as LevelStaffCorrection);
    }

    /// <inheritdoc/>
    public bool Equals(ILevelStaffCorrection other) {
      return LevelStaffCorrectionMetadata.AreEqual(this, other);
    }

    /// <inheritdoc/>
    public override int GetHashCode() {
      return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }

    /// <inheritdoc/>
    public LevelStaffCorrection AsReadOnly() {
      MakeReadOnly();
      return this;
    }

    /// <inheritdoc/>
    public LevelStaffCorrection AsConstant() {
      MakeConstant();
      return this;
    }

    /// <inheritdoc/>
    public LevelStaffCorrection CreateWritableClone() {
      return new LevelStaffCorrection(this);
    }

    static LevelStaffCorrection() {
      EqualsBuilder =
        new EqualsBuilder<LevelStaffCorrection>()
        .Include(domObject => domObject.ExpansionCoefficient)
        .Include(domObject => domObject.Temperature)
        .Include(domObject => domObject.CalibrationTemperature)
        .Compile();
      HashCodeBuilder =
        new HashCodeBuilder<LevelStaffCorrection>()
        .Include(domObject => domObject.ExpansionCoefficient)
        .Include(domObject => domObject.Temperature)
        .Include(domObject => domObject.CalibrationTemperature)
        .Compile();
    }
  }
}
