using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment {
  /// <summary>
  /// Represents the AdjustedPointResult domain type.
  /// </summary>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [global::Alrinor.Sprout.Model.MetadataType(typeof(AdjustedPointResultMetadata))]
  public sealed class AdjustedPointResult : global::Alrinor.Sprout.Model.DomainObject, IAdjustedPointResult, global::Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IAdjustedPointResult>, System.IEquatable<global::Alrinor.Sprout.Dom.Adjustment.AdjustedPointResult> {

    #region Default constructor

    public AdjustedPointResult() : base() {
      // Default initialization expressions as specified in the associated meta-data.
      this.absoluteErrorEllipseMajorRadius = System.Double.NaN;
      this.absoluteErrorEllipseMinorRadius = System.Double.NaN;
      this.absoluteErrorEllipseStandardDeviationHeight = System.Double.NaN;
      this.absoluteErrorEllipsePhi = System.Double.NaN;
    }

    #endregion

    #region Copying constructor

    public AdjustedPointResult(AdjustedPointResult other) : this() {
      CloneFrom(other);
    }

    #endregion

    #region Fields

    [DataMember(Name = "aeea")]
    private double absoluteErrorEllipseMajorRadius;

    [DataMember(Name = "aeeb")]
    private double absoluteErrorEllipseMinorRadius;

    [DataMember(Name = "aeeh")]
    private double absoluteErrorEllipseStandardDeviationHeight;

    [DataMember(Name = "aeeph")]
    private double absoluteErrorEllipsePhi;

    [DataMember(Name = "r")]
    private String result;

    [DataMember(Name = "RES")]
    private Dictionary<ObservationKind, IResidual> residuals;

    [DataMember(Name = "ER")]
    private IExternalReliability externalReliability;

    [DataMember(Name = "TT")]
    private ITTest tTest;

    [DataMember(Name = "WT")]
    private Dictionary<ObservationKind, IWTest> wTests;

    #endregion

    #region Properties

    public double AbsoluteErrorEllipseMajorRadius {
      get {
        return absoluteErrorEllipseMajorRadius;
      }
      set {
        ThrowIfReadOnly();
        absoluteErrorEllipseMajorRadius = value;
      }
    }

    public double AbsoluteErrorEllipseMinorRadius {
      get {
        return absoluteErrorEllipseMinorRadius;
      }
      set {
        ThrowIfReadOnly();
        absoluteErrorEllipseMinorRadius = value;
      }
    }

    public double AbsoluteErrorEllipseStandardDeviationHeight {
      get {
        return absoluteErrorEllipseStandardDeviationHeight;
      }
      set {
        ThrowIfReadOnly();
        absoluteErrorEllipseStandardDeviationHeight = value;
      }
    }

    public double AbsoluteErrorEllipsePhi {
      get {
        return absoluteErrorEllipsePhi;
      }
      set {
        ThrowIfReadOnly();
        absoluteErrorEllipsePhi = value;
      }
    }

    public String Result {
      get {
        return result;
      }
      set {
        ThrowIfReadOnly();
        result = value;
      }
    }

    public Dictionary<ObservationKind, IResidual> Residuals {
      get {
        return residuals;
      }
      set {
        ThrowIfReadOnly();
        residuals = value;
      }
    }

    public IExternalReliability ExternalReliability {
      get {
        return externalReliability;
      }
      set {
        ThrowIfReadOnly();
        externalReliability = value;
      }
    }

    public ITTest TTest {
      get {
        return tTest;
      }
      set {
        ThrowIfReadOnly();
        tTest = value;
      }
    }

    public Dictionary<ObservationKind, IWTest> WTests {
      get {
        return wTests;
      }
      set {
        ThrowIfReadOnly();
        wTests = value;
      }
    }

    #endregion

    #region Methods

    public Boolean Equals(AdjustedPointResult other) {
      if (other is null)
        return false;
      if (!(other.GetType() == this.GetType()))
        return false;
      return EqualsBuilder.AreEqual(this, other);
    }

    public override Boolean Equals(object obj) {
      return Equals(obj as AdjustedPointResult);
    }

    public Boolean Equals(IAdjustedPointResult other) {
      return AdjustedPointResultMetadata.AreEqual(this, other);
    }

    public override int GetHashCode() {
      return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }

    /// <summary>
    /// Makes this instance read-only and returns it.
    /// </summary>
    public AdjustedPointResult AsReadOnly() {
      // Freeze the object
      MakeReadOnly();
      // Return a read-only instance
      return this;
    }

    /// <summary>
    /// Marks this instance as a constant value; accordingly, all referenced data structures are marked as read-only, and can no longer be changed.
    /// </summary>
    public AdjustedPointResult AsConstant() {
      // Freeze the object
      MakeConstant();
      // Return a constant instance
      return this;
    }

    /// <summary>
    /// Returns an independent, writable clone of this instance that is not part of any object model.
    /// </summary>
    public AdjustedPointResult CreateWritableClone() {
      return new AdjustedPointResult(this);
    }

    #endregion

    private static EqualsBuilder<AdjustedPointResult> EqualsBuilder = AdjustedPointResultMetadata.EqualsBuilder.CreateTypedEqualsBuilder<AdjustedPointResult>();

    private static HashCodeBuilder<AdjustedPointResult> HashCodeBuilder = AdjustedPointResultMetadata.HashCodeBuilder.CreateTypedHashCodeBuilder<AdjustedPointResult>();
  
  }
}
